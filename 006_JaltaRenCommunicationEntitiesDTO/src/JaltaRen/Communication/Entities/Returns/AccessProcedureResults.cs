/*
 * Holds procedure output: display message, template and password, with response and direction
 * types kept as plain ints rather than enums.
 */
namespace JaltaRen.Communication.Entities.Returns
{
    public class AccessProcedureResults
    {
        public string MessageToDisplay { get; set; }
        public int ResponseType { get; set; }
        public string Template { get; set; }
        public string Password { get; set; }
        public int DirectionType { get; set; }
    }
}
