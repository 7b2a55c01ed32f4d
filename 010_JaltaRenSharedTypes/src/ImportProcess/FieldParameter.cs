/*
 * Describes one column of an imported record: the object property it fills, where it sits in the
 * line, and its date format.
 */
namespace JaltaRen.SharedTypes.ImportProcess
{
    public class FieldParameter
    {
        public const string CONST_FIELD_NAME_FILE_LINE_NUMBER = "FileLineNumber";

        public string Name { get; set; }

        public int PositionInitial { get; set; }

        public int Length { get; set; }

        public string Format { get; set; }

    }
}
