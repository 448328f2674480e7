/*
 * A plain data holder describing one field, with freely settable properties and no validation or
 * logic on assignment.
 */
using MKVI_Logfile_Analyzer.Properties;

namespace MKVI_Logfile_Analyzer
{
    /// <summary>
    /// Debugger watch windows show each instance using these four property values instead of the
    /// type name.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("ID = {ID}, Name = {Name}, YAxisFlip = {YAxisFlip}, YAxisModifier = {YAxisModifier}")]
    public class FieldName
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public XAxisGroup XAxisGroup { get; set; }
        public bool YAxisFlip { get; set; }
        public decimal YAxisModifier { get; set; }
        public bool IsTwosComplement { get; set; }
        public bool IsEvent { get; set; }
    }
}
