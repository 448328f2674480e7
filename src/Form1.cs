/*
 * Reads Poseidon MKVI dive log files from a folder set in the settings and plots the fields the
 * user picks over dive time. The constructor loads field definitions from FieldNames.xml, and
 * Form1_Load fills the file list and starts a background total-dive-time sum. Picking a file
 * parses it through HandleLogFile into logfileData, an array indexed by field number that the
 * field list, the chart and both image exports all read. Changing the field selection goes through
 * HandleSelectedFields, which caps the selection and then calls PlotGraphs and CreateChart. Any
 * caught exception ends in SomethingDidGoWrong, which shows a message and exits the application.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using MKVI_Logfile_Analyzer.Properties;
using AldenorCore.Casting;
using AldenorCore.Extensions;
using AldenorCore.IO;
using ZedGraph;

namespace MKVI_Logfile_Analyzer
{
	public partial class Form1 : Form
	{
		private const string TotalDiveTimeCalculating = "Total Dive Time still calculating";
		/// <summary>
		/// Holds the lbFields indices, as boxed ints, that were selected after the last change.
		/// HandleSelectedFields uses it to tell which indices the user has just added.
		/// </summary>
		private readonly List<object> previousSelection = new List<object>();
		/// <summary>
		/// Nine colours. Their count sets the selection cap in HandleSelectedFields (more than 8 is
		/// refused) and the curve cap in CreateChart (the loop stops after 9 curves).
		/// </summary>
		private readonly Color[] colorList = new[]
			{
				Color.Green,
				Color.Blue,
				Color.DarkGoldenrod,
				Color.YellowGreen,
				Color.BlueViolet,
				Color.DarkCyan,
				Color.Coral,
				Color.DeepSkyBlue,
				Color.Gold
			};

		private readonly Color depthColor = Color.Red;


		/// <summary>
		/// Field numbers, as strings, that were selected before another log file was picked. They
		/// are used to select the same fields again in the new file's list.
		/// </summary>
		private readonly List<string> selectedFields = new List<string>();

		// This is the list of all available fields
		private readonly List<FieldName> fieldNames;

		/// <summary>
		/// Name of the loaded log file without its folder. It is used as the chart title and as the
		/// base of saved image names.
		/// </summary>
		private string fileName;

		/// <summary>
		/// Samples indexed by field number 0..254, each a list of (time, value) pairs. It stays
		/// null until the first log file is loaded.
		/// </summary>
		private List<KeyValuePair<DateTime, decimal>>[] logfileData;
		private string logFolderPath;
		/// <summary>
		/// Set when a dive time calculation is asked for while the worker is busy. The completed
		/// handler clears it and starts another run.
		/// </summary>
		private bool recalculateDiveTime;
		/// <summary>
		/// Fixed origin for log timestamps. A sample at second 3725 becomes 2000-01-01 01:02:05, so
		/// the time-of-day axis format shows elapsed dive time.
		/// </summary>
		private DateTime startDate = new DateTime(2000, 1, 1);


		public Form1()
		{
			InitializeComponent();

			fieldNames = LoadFieldNamesXml();
			// An empty list means the XML could not be read into usable fields, and the program
			// cannot name or scale any data without it.
			if (fieldNames.Count == 0)
				SomethingDidGoWrong();

			ResetTotalDiveTimeLabel();
		}

		private void ResetTotalDiveTimeLabel()
		{
			// Replaces the designer's initial label text with this constant, both at start-up and
			// before each recalculation.
			lblTotalDiveTime.Text = TotalDiveTimeCalculating;
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			graph.GraphPane.Title.Text = "";
			graph.GraphPane.XAxis.Title.Text = "";
			graph.GraphPane.YAxis.Title.Text = "";

			// The folder may be empty on first run; the file list then stays empty until it is set
			// in the settings dialog.
			logFolderPath = Settings.Default.LogFolder;
			if (!string.IsNullOrEmpty(logFolderPath))
				PopulateLogFileList(logFolderPath);

			// Setting Checked raises cbShowDepth_CheckedChanged, which returns at once because no
			// log file has been loaded yet.
			cbShowDepth.Checked = Settings.Default.AlwaysShopDepth;

			// The sum runs on bgwCalculateDiveTime, so the form stays responsive while every
			// matching log file is parsed.
			CalculateTotalDiveTime();
		}

		private void PopulateLogFileList(string path)
		{
			// Binding FileInfo objects means lbLogFiles_SelectedIndexChanged can cast SelectedItem
			// back to FileInfo.
			lbLogFiles.DataSource = LoadLogFileList(path);
		}

		private static FileInfo[] LoadLogFileList(string logFolder)
		{
			var fs = new FileSearch();
			fs.SearchExtensions.AddRange(new[] {".csv", ".cvsr"});
			return fs.Search(logFolder);
		}

		/// <summary>
		/// Builds one FieldName per Field element. ID, Name and XAxisGroup are required; YAxisFlip,
		/// TwosComplement and Event default to false, and YAxisModifier defaults to 1.
		/// </summary>
		private static List<FieldName> LoadFieldNamesXml()
		{
			// Loaded from the executable's folder, not the working directory. A load failure here
			// is outside the try below.
			XDocument xDoc = XDocument.Load(GetBaseDir() + "\\FieldNames.xml");

			IEnumerable<FieldName> fieldNamesList =
				from fn in xDoc.Descendants("Field")
					let id = fn.Attribute("ID")
					let name = fn.Element("Name")
					let xAxisGroup = fn.Element("XAxisGroup")
					let yAxisFlip = fn.Element("YAxisFlip")
					let yAxisModifier = fn.Element("YAxisModifier")
					let twosComplement = fn.Element("TwosComplement")
					let isEvent = fn.Element("Event")
					select new FieldName
						{
							// The query is deferred, so a missing required element or an
							// unparsable value only fails inside ToList below, where it is caught.
							ID = id.Value.GetInt(),
							Name = name.Value,
							XAxisGroup = (XAxisGroup)xAxisGroup.Value.GetInt(),
							YAxisFlip = (yAxisFlip != null) && yAxisFlip.Value.GetBoolean(),
							YAxisModifier = (yAxisModifier != null) ? yAxisModifier.Value.GetDecimal() : 1m,
							IsTwosComplement = (twosComplement != null) && twosComplement.Value.GetBoolean(),
							IsEvent = (isEvent != null) && isEvent.Value.GetBoolean()
						};
			var list = new List<FieldName>();
			try
			{
				list = fieldNamesList.ToList();
			}
			catch (Exception ex)
			{
				SomethingDidGoWrong(ex);
			}

			return list;
		}

		private static string GetBaseDir()
		{
			// The entry assembly's location is used so the lookup works however the program was
			// started.
			Assembly thisExe = Assembly.GetEntryAssembly();
			return Path.GetDirectoryName(thisExe.Location);
		}

		private string[] LoadFile(string logFileName)
		{
			try
			{
				// Returns null after a failure. Callers treat null like an empty file, but
				// SomethingDidGoWrong has already started the exit by then.
				return File.ReadAllLines(logFileName);
			}
			catch (Exception ex)
			{
				SomethingDidGoWrong(ex);
			}
			return null;
		}

		/// <summary>
		/// Parses lines of "seconds,field,value" into per-field sample lists. Each value is first
		/// negated if the field has YAxisFlip, then mapped from 0..255 to signed if it is two's
		/// complement, then multiplied by YAxisModifier. For example, raw 200 with two's complement
		/// and modifier 0.1 becomes -56 and then -5.6.
		/// </summary>
		private List<KeyValuePair<DateTime, decimal>>[] HandleLogFile(string[] logLines)
		{
			// Fixed 255 slots, so a field number outside 0..254 throws and ends in the catch
			// below.
			var allData = new List<KeyValuePair<DateTime, decimal>>[255];
			int linesToSkip = 0;
			try
			{
				// The early return leaves every slot null, not an empty list; the dive time worker
				// checks slot 8 for null for this reason.
				if ((logLines == null) || !logLines.Any())
					return allData;

				if (logLines[0].StartsWith("MkVI_Config"))
				{
					// Counts the config block lines before the "DATA:" marker. If the marker is
					// missing, every line is counted and no data is read.
					linesToSkip = logLines.TakeWhile(line => line != "DATA:").Count();
				}

				for (int i = 0; i < 255; i++)
				{
					allData[i] = new List<KeyValuePair<DateTime, decimal>>();
				}

				int linesRead = 0;
				int lastSeconds = 0;
				foreach (string line in logLines)
				{
					// Skips linesToSkip + 1 lines: the config block plus the "DATA:" line, or, for
					// a plain file, just the first line.
					if (linesRead < linesToSkip + 1)
					{
						linesRead++;
					}
					else
					{
						string[] words = line.Split(",".ToCharArray());
						int seconds = words[0].GetInt();

						// lastSeconds only moves on accepted lines, so after one jump of more than
						// 60 s every later line is dropped too. For example, after 50 comes 200,
						// so 200 and any later 210 are both discarded.
						if (seconds <= lastSeconds + 60) //if the logfile continues without gaps in time
						{
							lastSeconds = seconds;
							int logField = words[1].GetInt();
							decimal fieldData = words[2].GetDecimal();

							// A field not in FieldNames.xml keeps its raw value but is still
							// stored.
							FieldName[] fns = fieldNames.Where(fn => fn.ID == logField).ToArray();
							if (fns.Any())
							{
								FieldName fn = fns[0];
								if (fn.YAxisFlip)
								{
									fieldData *= -1;
								}
								if (fn.IsTwosComplement)
								{
									fieldData = fieldData < 128 ? fieldData : fieldData - 256;
								}
								fieldData = fieldData * fn.YAxisModifier;
							}
							allData[logField].Add(new KeyValuePair<DateTime, decimal>(startDate.AddSeconds(seconds), fieldData));
						}
					}
				}
			}
			catch (Exception ex)
			{
				SomethingDidGoWrong(ex);
			}
			return allData;
		}

		private static void SomethingDidGoWrong(Exception ex = null)
		{
			string msg = Resources.ExceptionErrorMessage;
			if (ex != null)
			{
				msg = msg + Environment.NewLine + ex.Message;
			}
			// Application.Exit does not return at once; the caller's code after this call still
			// runs.
			MessageBox.Show(msg);
			Application.Exit();
		}

		private void lbFields_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleSelectedFields();
		}

		private void HandleSelectedFields()
		{
			try
			{
				// colorList.Count() - 1 is 8, so a ninth selection is refused.
				if (lbFields.SelectedItems.Count > colorList.Count() - 1)
				{
					// Something is sneaking through here, so it does no apply the changed anyway - no need to change more than 8 fields at one time
					lbFields.SelectedIndexChanged -= lbFields_SelectedIndexChanged;
					try
					{
						for (int i = 0; i < lbFields.Items.Count; i++)
						{
							// Only indices that were not selected before are cleared, so the
							// earlier selection stays as it was and no plot is redrawn.
							if (lbFields.SelectedIndices.Contains(i) && !previousSelection.Contains(i))
								lbFields.SetSelected(i, false);
						}
					}
					catch(Exception ex)
					{
						SomethingDidGoWrong(ex);
					}
					finally
					{
						lbFields.SelectedIndexChanged += lbFields_SelectedIndexChanged;
					}
				}
				else
					PlotGraphs();
				// Rebuilt after both branches so the next change is compared with what is selected
				// now.
				previousSelection.Clear();
				for (int i = 0; i < lbFields.Items.Count; i++)
				{
					if (lbFields.SelectedIndices.Contains(i))
						previousSelection.Add(i);
				}
			}
			catch (Exception ex)
			{
				SomethingDidGoWrong(ex);
			}
		}

		private void PlotGraphs()
		{
			var graphData = new List<KeyValuePair<FieldName, List<KeyValuePair<DateTime, decimal>>>>();
			foreach (object item in lbFields.SelectedItems)
			{
				// Items look like "8 = Depth (1200)"; the part before '=' is the field number.
				string[] fields = ((string) item).Split("=".ToCharArray());

				// Depth must be handled seperately
				int logField = fields[0].GetInt();
				// Field 8 is depth. When the checkbox is set it is skipped here and added once
				// below, so it always comes last and never appears twice.
				if ((logField == 8) && cbShowDepth.Checked)
					continue;

				AddSelectedData(graphData, logField);
			}

			// If the "show always" are checked, always add the depth field
			if (cbShowDepth.Checked)
				AddSelectedData(graphData, 8);

			// Nothing selected leaves the previous chart on screen.
			if (graphData.Count == 0)
				return;

			CreateChart(graphData);
			btnCreateGraphImages.Enabled = true;
			btnSaveCurrentGraph.Enabled = true;
		}

		private void AddSelectedData(List<KeyValuePair<FieldName, List<KeyValuePair<DateTime, decimal>>>> graphData,
		                             int fieldNumber)
		{
			// An ID missing from the XML still gets plotted under the name "Unknown".
			FieldName fn = fieldNames.Find(f => f.ID == fieldNumber)
			               ?? new FieldName {ID = fieldNumber, Name = "Unknown"};

			graphData.Add(new KeyValuePair<FieldName, List<KeyValuePair<DateTime, decimal>>>(fn, logfileData[fieldNumber]));
		}


		public XDate ConvertDateToXdate(DateTime date)
		{
			// ZedGraph date axes take OLE Automation dates, which are days since 1899-12-30 held
			// as a double.
			return new XDate(date.ToOADate());
		}

		public void CreateChart(List<KeyValuePair<FieldName, List<KeyValuePair<DateTime, decimal>>>> graphData)
		{
			try
			{
				GraphPane graphPane = ResetGraph();

				// Hide the main depht axe until someone chose the depth value
				graphPane.YAxis.IsVisible = false;

				// Counts plotted curves. It picks the colour and stops the loop after nine curves,
				// and depth also uses up a slot even though it is drawn red.
				int i = 0;
				foreach (var data in graphData)
				{
					// A null sample list, from a file that was never parsed, is skipped and uses
					// no colour.
					if (data.Value != null)
					{
						var myPointPair = new PointPairList();
						foreach (var field in data.Value)
						{
							myPointPair.Add(ConvertDateToXdate(field.Key), (double) field.Value);
						}

						Color lineColor = colorList[i++];
						if (data.Key.ID == 8)
						{
							lineColor = depthColor;
						}

						SymbolType symbol = SymbolType.None;
						if (data.Key.IsEvent)
						{
							symbol = SymbolType.Diamond;
						}
						LineItem myCurve = graphPane.AddCurve(data.Key.Name, myPointPair, lineColor, symbol);
						// Event fields are drawn as diamond markers only, with no line between
						// them.
						if (data.Key.IsEvent)
						{
							myCurve.Line.IsVisible = false;
						}
						graphPane.Y2Axis.Scale.FontSpec.FontColor = Color.Blue;
						graphPane.Y2Axis.Title.FontSpec.FontColor = Color.Blue;
						graphPane.Y2Axis.MajorTic.IsOpposite = true;
						graphPane.Y2Axis.MinorTic.IsOpposite = true;
						graphPane.Y2Axis.MajorGrid.IsVisible = true;
						graphPane.Y2Axis.Scale.Align = AlignP.Inside;

						// Set the XAxis to date values
						graphPane.XAxis.Type = AxisType.Date;
						graphPane.XAxis.Scale.MajorUnit = DateUnit.Hour;
						graphPane.XAxis.Scale.Format = "T";
						graphPane.XAxis.Scale.Min = ConvertDateToXdate(startDate);

						// Fields 8 and 9 share the left axis, styled red below; every other field
						// goes on the right Y2 axis.
						if ((data.Key.ID != 8) && (data.Key.ID != 9))
						{
							// Add one main Axis to use for the field
							myCurve.IsY2Axis = true;
							graphPane.Y2Axis.IsVisible = true;
						}
						else
						{
							graphPane.YAxis.IsVisible = true;
						}
						myCurve.Symbol.Fill = new Fill(Color.White);

						if (i > (colorList.Count() - 1))
						{
							break;
						}
					}
				}

				graphPane.XAxis.MajorGrid.IsVisible = true;

				//Depth axis style
				graphPane.YAxis.Scale.FontSpec.FontColor = Color.Red;
				graphPane.YAxis.Title.FontSpec.FontColor = Color.Red;

				graphPane.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);

				// Kør en AxisChange, markér sig selv til ny painting
				graph.AxisChange();
				graph.Invalidate();

				graphPane.Title.Text = fileName;
				graphPane.Title.FontSpec.Size = 10;
			}
			catch (Exception ex)
			{
				SomethingDidGoWrong(ex);
			}
		}

		private GraphPane ResetGraph()
		{
			// Only curves are cleared; axis settings from the previous plot are left in place on
			// the pane.
			graph.GraphPane.CurveList.Clear();
			GraphPane myPane = graph.GraphPane;

			// Kør en AxisChange, markér sig selv til ny painting
			graph.AxisChange();
			graph.Invalidate();

			myPane.Title.Text = "";
			myPane.XAxis.Title.Text = Resources.xAxisTitle;
			return myPane;
		}

		/// <summary>
		/// Saves one PNG per field in the list, each on its own pane sized like the on-screen
		/// control. For example, fileName "dive.csv" and field 8 named Depth give "dive - 008 -
		/// Depth.png" in the log folder.
		/// </summary>
		private void btnCreateGraphImages_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (object item in lbFields.Items)
				{
					string[] fields = ((string) item).Split("=".ToCharArray());
					int number = fields[0].GetInt();
					string name = fieldNames.Where(f => f.ID == number).Select(f => f.Name).FirstOrDefault();

					if (String.IsNullOrEmpty(name))
						name = Resources.UnknownDataType;

					var myPane = new GraphPane(new RectangleF(0, 0, graph.Width, graph.Height), name, Resources.xAxisTitle, name);

					var myPointPair = new PointPairList();
					// Only fields present in the list are exported, so logfileData[number] has
					// samples at this point.
					foreach (KeyValuePair<DateTime, decimal> field in logfileData[number])
					{
						myPointPair.Add(ConvertDateToXdate(field.Key), (double) field.Value);
					}

					LineItem myCurve = myPane.AddCurve(name, myPointPair, Color.Red, SymbolType.None);
					myCurve.Symbol.Fill = new Fill(Color.White);

					myPane.XAxis.MajorGrid.IsVisible = true;

					myPane.XAxis.Scale.Min = ConvertDateToXdate(startDate);

					//Depth axis style
					myPane.YAxis.Scale.FontSpec.FontColor = Color.Red;
					myPane.YAxis.Title.FontSpec.FontColor = Color.Red;

					myPane.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);

					// Set the XAxis to date values
					myPane.XAxis.Type = AxisType.Date;
					myPane.XAxis.Scale.MajorUnit = DateUnit.Hour;
					myPane.XAxis.Scale.Format = "T";


					// AxisChange needs a Graphics object, and this pane has no control to supply
					// one, so a 1x1 bitmap is used.
					using (var tmpBitmap = new Bitmap(1, 1))
					using (Graphics g = Graphics.FromImage(tmpBitmap))
						myPane.AxisChange(g);

					string baseFileName = fileName.Substring(0, fileName.LastIndexOf(".")).Replace("/", "");
					string imageName = string.Format("{0} - {1:000} - {2}.png", baseFileName, number, name);
					var path = Path.Combine(logFolderPath.SanitizeFilePath(), imageName.SanitizeFilename());
					using (Image image = myPane.GetImage())
						image.Save(path, ImageFormat.Png);
				}
				MessageBox.Show(Resources.GraphsHaveBeenSaved);
			}
			catch (Exception ex)
			{
				SomethingDidGoWrong(ex);
			}
		}

		private void btnSaveCurrentGraph_Click(object sender, EventArgs e)
		{
			try
			{
				MasterPane graphPanes = graph.MasterPane;
				var tmpBitmap = new Bitmap(1, 1);
				using (Graphics g = Graphics.FromImage(tmpBitmap))
					graphPanes.AxisChange(g);

				// The whole current chart is saved as "<name without extension> Combined.png" in
				// the log folder.
				string baseFileName = fileName.Substring(0, fileName.LastIndexOf("."));
				var path = Path.Combine(logFolderPath.SanitizeFilePath(), baseFileName.SanitizeFilename() + " Combined.png");
				graphPanes.GetImage().Save(path, ImageFormat.Png);
			}
			catch (Exception ex)
			{
				SomethingDidGoWrong(ex);
				throw;
			}
		}

		private void cbShowDepth_CheckedChanged(object sender, EventArgs e)
		{
			// No log file has been loaded yet, so there is nothing to plot.
			if (logfileData == null)
				return;

			PlotGraphs();
			// Set after PlotGraphs so ResetGraph's title reset does not touch this Y axis title.
			graph.GraphPane.YAxis.Title.Text = cbShowDepth.Checked ? "Depth in Meters" : "";
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Saved on close so the next start restores the folder and the checkbox.
			Settings.Default.AlwaysShopDepth = cbShowDepth.Checked;
			Settings.Default.LogFolder = logFolderPath;
			Settings.Default.Save();
		}

		/// <summary>
		/// Loads the picked file, rebuilds the field list with "number = name (sample count)"
		/// entries, and reselects the same field numbers as before.
		/// </summary>
		private void lbLogFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Store which fields are selected
			selectedFields.Clear();
			foreach (object item in lbFields.SelectedItems)
			{
				selectedFields.Add(getFieldNumber((string) item));
			}

			var logFile = (FileInfo) lbLogFiles.SelectedItem;
			fileName = logFile.Name;
			string[] logfileLines = LoadFile(logFile.FullName);
			// An empty or unreadable file leaves the previous data and chart in place.
			if (logfileLines == null || logfileLines.Length == 0)
				return;

			logfileData = HandleLogFile(logfileLines);
			var infoText = new List<string>();
			for (int i = 0; i < 255; i++)
			{
				// Create listbox
				if (logfileData[i].Count > 0)
				{
					FieldName fn = fieldNames.Where(f => f.ID == i).FirstOrDefault();
					// Fields marked NotGraph are left out of the list, but unknown field numbers
					// are still listed.
					if ((fn == null) || (fn.XAxisGroup != XAxisGroup.NotGraph)) //not the day or time fields
					{
						string name = (fn == null) ? Resources.UnknownDataType : fn.Name;
						infoText.Add(string.Format("{0} = {1} ({2})", i, name, logfileData[i].Count));
					}
				}
			}

			// Detached while the DataSource and selection change, so each step does not replot;
			// HandleSelectedFields then runs once at the end.
			lbFields.SelectedIndexChanged -= lbFields_SelectedIndexChanged;
			lbFields.DataSource = null;
			lbFields.DataSource = infoText;

			cbShowDepth.Enabled = true;

			// Re-Select the previously selected fields
			lbFields.ClearSelected();
			// Matched by field number, not item text, because the sample count in the text changes
			// from file to file.
			foreach (string f in infoText.Where(name => selectedFields.Contains(getFieldNumber(name))))
			{
				lbFields.SelectedItems.Add(f);
			}

			// Field 85 is shown as the He percentage and 86 as the O2 percentage, using the first
			// logged value of each. The label is hidden unless both are present.
			if ((logfileData[85].Count == 0)
				|| (logfileData[86].Count == 0))
			{
				lblO2HeDiluent.Visible = false;
			}
			else
			{
				lblO2HeDiluent.Visible = true;
				lblO2HeDiluent.Text = string.Format("Diluent mixture: {0}% He, {1}% O2", logfileData[85][0].Value,
				                                    logfileData[86][0].Value);
			}

			lbFields.SelectedIndexChanged += lbFields_SelectedIndexChanged;
			HandleSelectedFields();
		}

		private string getFieldNumber(string fieldName)
		{
			// For "8 = Depth (1200)" this returns "8".
			return fieldName.Substring(0, fieldName.IndexOf("=")).Trim();
		}

		private void settingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Settings are changed only on OK. The log folder then changes, so the fields, graph,
			// buttons and dive time are all reset.
			using (var frmSetting = new FormSettings())
			{
				frmSetting.SerialNumber = Settings.Default.SerialNumber;
				frmSetting.LogfileFolder = Settings.Default.LogFolder;
				if (frmSetting.ShowDialog() == DialogResult.OK)
				{
					Settings.Default.SerialNumber = frmSetting.SerialNumber;
					Settings.Default.LogFolder = frmSetting.LogfileFolder;
					logFolderPath = Settings.Default.LogFolder;
					Settings.Default.Save();

					lbFields.DataSource = null;
					ResetGraph();
					lbFields.Items.Clear();

					if (!string.IsNullOrEmpty(logFolderPath))
						PopulateLogFileList(logFolderPath);
					btnCreateGraphImages.Enabled = false;
					btnSaveCurrentGraph.Enabled = false;
					ResetTotalDiveTimeLabel();
					CalculateTotalDiveTime();
				}
			}
		}

		private void CalculateTotalDiveTime()
		{
			// BackgroundWorker throws if it is started while still running, so a call that comes
			// while it runs has it start again once the earlier run has completed.
			if (bgwCalculateDiveTime.IsBusy)
				recalculateDiveTime = true;
			else
				bgwCalculateDiveTime.RunWorkerAsync();
		}

		/// <summary>
		/// Sums, over log files whose upper-cased name starts with "MK6_SN" plus the serial number,
		/// the time from the first to the last depth sample. For example, 00:00:10 to 01:30:10 adds
		/// 1 h 30 min.
		/// </summary>
		private void bgwCalculateDiveTime_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			TimeSpan timeSpan = new TimeSpan();

			if (string.IsNullOrEmpty(logFolderPath))
			{
				// Cancel makes the completed handler show the "could not calculate" text.
				e.Cancel = true;
				return;
			}

			FileInfo[] logFiles = LoadLogFileList(logFolderPath);

			IEnumerable<FileInfo> itemsToHandle = logFiles.Where(f => f.Name.ToUpper().StartsWith("MK6_SN" + Settings.Default.SerialNumber));

			foreach (var logfile in itemsToHandle)
			{
				List<KeyValuePair<DateTime, decimal>>[] logFileData = HandleLogFile(LoadFile(logfile.FullName));
				// Skip empty logfiles
				if ((logFileData[8] != null) && (logFileData[8].Count > 2))
				{
					DateTime startTime = logFileData[8].First().Key;
					DateTime lastTime = logFileData[8].Last().Key;
					TimeSpan timeDifference = lastTime - startTime;
					timeSpan += timeDifference;
				}
			}
			e.Result = timeSpan;
		}

		private void bgwCalculateDiveTime_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// A total for settings changed while this run went on would be stale: calculate again.
			if (recalculateDiveTime)
			{
				recalculateDiveTime = false;
				CalculateTotalDiveTime();
				return;
			}
			if (!e.Cancelled && e.Error == null)
			{
				// Result is only read when the run was neither cancelled nor failed, because in
				// those cases it holds no TimeSpan.
				var totalDiveTime = (TimeSpan) e.Result;
				// Days are folded into hours, so 1 day 3 h 20 min shows as 27 Hours 20 Minutes.
				lblTotalDiveTime.Text = string.Format("Total Dive Time for Unit {2} : {0:0} Hours {1} Minutes", totalDiveTime.Days*24 + totalDiveTime.Hours,
				                                      totalDiveTime.Minutes, Settings.Default.SerialNumber);
			}
			else
			{
				lblTotalDiveTime.Text = "Could not calculate Total Dive Time";
			}
		}
	}
}
