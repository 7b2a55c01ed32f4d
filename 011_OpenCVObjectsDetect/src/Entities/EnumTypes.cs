/*
 * Declares the object categories. Their declaration order gives the integer class ids that
 * ObjectsDetect casts from the network output, starting with BackGround as 0. Inserting or
 * reordering members shifts every id mapping and the lowercase labels built by ObjectTypesHelpers.
 */
namespace OpenCVObjectsDetect.Entities
{
    public class EnumTypes
    {
        public EnumTypes()
        {

        }

        public enum ObjectTypes
        {
            BackGround,
            AeroPlane,
            Bicycle,
            Bird,
            Boat,
            Bottle,
            Bus,
            Car,
            Cat,
            Chair,
            Cow,
            Diningtable,
            Dog,
            Horse,
            Motorbike,
            Person,
            PottedPlant,
            Sheep,
            Sofa,
            Train,
            TvMonitor,
            FullPlate,
            PlateMotorcyclePlate,
            PlateFullPlate
        }
    }
}
