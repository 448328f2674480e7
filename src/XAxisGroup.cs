namespace MKVI_Logfile_Analyzer
{
	/// <summary>
	/// The X-axis group that FieldNames.xml gives each field in its XAxisGroup element. The other
	/// fields are graphed over the log time, group 0.
	/// </summary>
	public enum XAxisGroup
	{
		/// <summary>
		/// The day and time fields, which are not listed or graphed.
		/// </summary>
		NotGraph = 1
	}
}
