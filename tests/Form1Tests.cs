/*
 * Drives the main window through its controls, on log files written into a fresh temp folder, and
 * checks the lists, labels, curves, images and stored settings it shows. Each test first resets
 * the shared settings to that folder. Start then opens the window and pumps messages until the
 * total dive time is done. AnswerDialogs answers modal dialogs from a timer, because the test
 * thread is blocked inside them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MKVI_Logfile_Analyzer;
using MKVI_Logfile_Analyzer.Properties;
using Xunit;
using ZedGraph;
using Label = System.Windows.Forms.Label;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MKVI_Logfile_Analyzer.Tests
{
	/// <summary>
	/// Works the main window as a user does, on small log files in a temp folder.
	/// </summary>
	public sealed class Form1Tests : IDisposable
	{
		/// <summary>
		/// xunit builds one instance per test, so each test gets its own random folder, and Dispose
		/// deletes it with all it holds.
		/// </summary>
		private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		private Form1 form;

		static Form1Tests()
		{
			// Keeps the settings the tests save away from the user's own.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
		}

		public Form1Tests()
		{
			// Work the window posts back to this thread then runs whenever WaitFor or a dialog
			// pumps messages.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			// Settings.Default is shared by every test, so each one starts from this folder, no
			// serial number and the depth box unchecked.
			Settings.Default.LogFolder = folder;
			Settings.Default.SerialNumber = "";
			Settings.Default.AlwaysShopDepth = false;
		}

		public void Dispose()
		{
			if (form != null && !form.IsDisposed)
				form.Close();
			Directory.Delete(folder, true);
		}

		private void Log(string name, params string[] lines)
		{
			File.WriteAllLines(Path.Combine(folder, name), lines);
		}

		private void Start()
		{
			form = new Form1();
			form.Show();
			// Waiting for the label to leave this text keeps the asserts from seeing a half-loaded
			// window.
			WaitFor(() => LabelText("lblTotalDiveTime") != "Total Dive Time still calculating");
		}

		private T Find<T>(string name) where T : Control
		{
			// Nested controls are searched too; Single fails the test unless exactly one control
			// has the name.
			return (T) form.Controls.Find(name, true).Single();
		}

		private string LabelText(string name)
		{
			return Find<Label>(name).Text;
		}

		private ListBox Files { get { return Find<ListBox>("lbLogFiles"); } }
		private ListBox Fields { get { return Find<ListBox>("lbFields"); } }
		private GraphPane Pane { get { return Find<ZedGraphControl>("graph").GraphPane; } }

		private void OpenFile(string name)
		{
			// Selecting the item is what opens the file; Single fails unless exactly one listed
			// file has the name.
			Files.SelectedItem = Files.Items.Cast<FileInfo>().Single(f => f.Name == name);
		}

		private void SelectFields(params int[] numbers)
		{
			// Matching the text up to " =" makes 8 pick "8 = Depth (2)" and not "86 = Diluent O2
			// (1)"; an absent number gives index -1, which SetSelected rejects with an exception.
			foreach (int number in numbers)
				Fields.SetSelected(Fields.Items.Cast<string>().ToList().FindIndex(f => f.StartsWith(number + " =")), true);
		}

		private CurveItem Curve(string name)
		{
			return Pane.CurveList.Single(c => c.Label.Text == name);
		}

		private static double[] Ys(CurveItem curve)
		{
			return Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].Y).ToArray();
		}

		private static void WaitFor(Func<bool> condition)
		{
			var watch = Stopwatch.StartNew();
			// Pumps messages every 10 ms for up to 10 seconds; the last assert turns a timeout
			// into a failure.
			while (!condition() && watch.ElapsedMilliseconds < 10000)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(condition());
		}

		/// <summary>
		/// Runs the action while a timer hands each dialog it opens to answer, which must close it.
		/// Returns the dialogs seen.
		/// </summary>
		private static Form[] AnswerDialogs(Action action, Action<Form> answer)
		{
			var seen = new System.Collections.Generic.List<Form>();
			// A WinForms timer ticks on this thread, so it still fires inside the message loop of
			// a modal dialog that action is blocked in.
			using (var timer = new System.Windows.Forms.Timer {Interval = 100})
			{
				timer.Tick += delegate
					{
						foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
						{
							// A dialog still open on a later tick is skipped, so each one is
							// answered only once.
							if (dialog is Form1 || seen.Contains(dialog))
								continue;
							seen.Add(dialog);
							answer(dialog);
						}
					};
				timer.Start();
				action();
			}
			return seen.ToArray();
		}

		[Fact]
		public void OpenLogFile_ListsFieldsAndDiluent_KeepsSelection_IgnoresEmptyFile()
		{
			// Field 8 appears twice, so it is listed as (2); field 1 is left out of the list, and
			// the 85 and 86 values give the diluent label.
			Log("a.csv", "header", "0,1,13", "0,8,5", "10,8,6", "10,50,7", "10,85,10", "10,86,21");
			Log("b.cvsr", "header", "0,8,5", "0,9,1", "0,86,32");
			Log("c.csv");
			// c.csv is listed though empty, and d.txt is not listed.
			Log("d.txt", "header", "0,8,5");
			Start();

			Assert.Equal(new[] {"a.csv", "b.cvsr", "c.csv"}, Files.Items.Cast<FileInfo>().Select(f => f.Name));
			Assert.Equal(new[] {"8 = Depth (2)", "50 = Unknown data type (1)", "85 = Diluent He (1)", "86 = Diluent O2 (1)"},
			             Fields.Items.Cast<string>());
			Assert.Equal("Diluent mixture: 10% He, 21% O2", LabelText("lblO2HeDiluent"));

			SelectFields(8);
			// The Depth selection carries over to b.cvsr, which has no field 85, so the diluent
			// label is hidden.
			OpenFile("b.cvsr");
			Assert.Equal(new[] {"8 = Depth (1)"}, Fields.SelectedItems.Cast<string>());
			Assert.Equal(new[] {"8 = Depth (1)", "9 = Ceiling (1)", "86 = Diluent O2 (1)"}, Fields.Items.Cast<string>());
			Assert.False(Find<Label>("lblO2HeDiluent").Visible);

			OpenFile("c.csv");
			Assert.Equal(new[] {"8 = Depth (1)", "9 = Ceiling (1)", "86 = Diluent O2 (1)"}, Fields.Items.Cast<string>());
			Assert.Equal("b.cvsr", Pane.Title.Text);
		}

		[Fact]
		public void PlotFields_DrawsOneCurveEach_OnItsAxis_AndUndoesANinthSelection()
		{
			Log("a.csv", "header", "0,8,5", "0,9,1", "0,10,70", "0,20,3", "0,40,1", "0,50,1", "0,51,1", "0,85,10", "0,86,21");
			Start();
			SelectFields(8, 9, 10, 40);

			Assert.Equal("a.csv", Pane.Title.Text);
			Assert.Equal(new[] {"Depth", "Ceiling", "PO2 Setpoint", "Alarm"}, Pane.CurveList.Select(c => c.Label.Text));
			Assert.Equal(System.Drawing.Color.Red, Curve("Depth").Color);
			// Depth and Ceiling go on the left axis, PO2 Setpoint and Alarm on Y2.
			Assert.Equal(new[] {false, false, true, true}, Pane.CurveList.Select(c => c.IsY2Axis));
			var alarm = (LineItem) Curve("Alarm");
			Assert.Equal(SymbolType.Diamond, alarm.Symbol.Type);
			Assert.False(alarm.Line.IsVisible);
			Assert.True(Find<Button>("btnSaveCurrentGraph").Enabled);

			// This brings the selection to nine, and the ninth is undone.
			SelectFields(20, 50, 51, 85, 86);
			Assert.Equal(8, Fields.SelectedItems.Count);
			Assert.DoesNotContain("86 = Diluent O2 (1)", Fields.SelectedItems.Cast<string>());
		}

		[Fact]
		public void HandleLogFile_SkipsHeaderAndGaps_ThenFlipsMapsAndScales()
		{
			// The lines up to "DATA:" are skipped, so 99 never shows; the depth record at time 100
			// is also missing from the curve, and depths come out negated.
			Log("a.cvsr", "MkVI_Config", "0,8,99", "DATA:", "0,8,5", "30,8,10", "100,8,15", "90,8,20",
			    "90,20,200", "90,20,127", "90,10,150");
			Log("b.csv", "0,8,99", "0,8,4");
			Start();
			SelectFields(8, 10, 20);

			Assert.Equal(new[] {-5d, -10, -20}, Ys(Curve("Depth")));
			// Temperatures above 127 wrap to negative, 200 - 256 = -56, while 127 stays; setpoint
			// 150 is scaled to 1.5.
			Assert.Equal(new[] {-56d, 127}, Ys(Curve("Water Temperature")));
			Assert.Equal(new[] {1.5}, Ys(Curve("PO2 Setpoint")));

			// b.csv has no header, yet its first line is still dropped, leaving only the 4.
			OpenFile("b.csv");
			Assert.Equal(new[] {-4d}, Ys(Curve("Depth")));
		}

		[Fact]
		public void BadLogLine_ShowsTheErrorAndCloses()
		{
			Log("a.csv", "header", "0,8,deep");
			// Closing the single error dialog is enough for the window to dispose itself.
			Form[] dialogs = AnswerDialogs(() => (form = new Form1()).Show(), d => d.Close());

			Assert.Single(dialogs);
			Assert.True(form.IsDisposed);
			// Application.Exit leaves a quit message queued; left there, it would end the next
			// test's first dialog at once.
			Application.DoEvents();
		}

		[Fact]
		public void AlwaysShowDepth_AddsDepthOnce_AndIsSavedOnClose()
		{
			Log("a.csv", "header", "0,8,5", "0,10,70");
			Start();
			SelectFields(8, 10);
			// Depth is drawn once, after PO2 Setpoint, though field 8 is selected too.
			Find<CheckBox>("cbShowDepth").Checked = true;

			Assert.Equal(new[] {"PO2 Setpoint", "Depth"}, Pane.CurveList.Select(c => c.Label.Text));
			Assert.Equal("Depth in Meters", Pane.YAxis.Title.Text);

			form.Close();
			// Reload reads back what closing the window stored.
			Settings.Default.Reload();
			Assert.True(Settings.Default.AlwaysShopDepth);
			Assert.Equal(folder, Settings.Default.LogFolder);
			Start();
			Assert.True(Find<CheckBox>("cbShowDepth").Checked);
		}

		[Fact]
		public void CreateAllGraphImages_WritesOnePngAField_ThenTellsTheUser()
		{
			Log("dive.1.csv", "header", "0,8,5", "10,8,6", "10,50,7");
			Start();
			SelectFields(8);
			// Names are the file name without its extension, a three-digit field number and the
			// field name; every listed field gets one, not only the selected one.
			Form[] dialogs = AnswerDialogs(Find<Button>("btnCreateGraphImages").PerformClick, d => d.Close());

			Assert.Single(dialogs);
			Assert.Equal(new[] {"dive.1 - 008 - Depth.png", "dive.1 - 050 - Unknown data type.png"},
			             Directory.GetFiles(folder, "*.png").Select(Path.GetFileName).OrderBy(n => n));
		}

		[Fact]
		public void SaveCurrentGraph_WritesTheCombinedImage()
		{
			Log("dive.csv", "header", "0,8,5", "10,8,6");
			Start();
			SelectFields(8);
			Find<Button>("btnSaveCurrentGraph").PerformClick();

			// The image is written into the log folder, under the log's name plus " Combined".
			Assert.True(new FileInfo(Path.Combine(folder, "dive Combined.png")).Length > 0);
		}

		[Fact]
		public void Settings_OkStoresAndReloads_CancelChangesNothing()
		{
			Log("a.csv", "header", "0,8,5");
			string other = Directory.CreateDirectory(Path.Combine(folder, "other")).FullName;
			// Three depth records 60 s apart make 2 minutes for unit 9.
			File.WriteAllLines(Path.Combine(other, "MK6_SN9_b.csv"), new[] {"header", "0,8,5", "60,8,6", "120,8,5"});
			Settings.Default.SerialNumber = "7";
			ToolStripMenuItem menu;
			// Holding the settings keeps the first total calculating while the dialog is confirmed.
			lock (Settings.Default)
			{
				form = new Form1();
				form.Show();
				SelectFields(8);
				menu = (ToolStripMenuItem) Find<MenuStrip>("menuStrip1").Items["settingToolStripMenuItem"];

				AnswerDialogs(menu.PerformClick, d =>
					{
						var settings = (FormSettings) d;
						Assert.Equal(new[] {"7", folder}, new[] {settings.SerialNumber, settings.LogfileFolder});
						settings.SerialNumber = "9";
						settings.LogfileFolder = other;
						d.DialogResult = DialogResult.OK;
					});
			}
			// OK stores both values, reloads the files from the new folder and recounts for unit
			// 9, clearing the selection and the curves.
			WaitFor(() => LabelText("lblTotalDiveTime") == "Total Dive Time for Unit 9 : 0 Hours 2 Minutes");
			Assert.Equal(new[] {"MK6_SN9_b.csv"}, Files.Items.Cast<FileInfo>().Select(f => f.Name));
			Assert.Equal(new[] {"9", other}, new[] {Settings.Default.SerialNumber, Settings.Default.LogFolder});
			Assert.Equal(new[] {"8 = Depth (3)"}, Fields.Items.Cast<string>());
			Assert.Empty(Fields.SelectedItems);
			Assert.Empty(Pane.CurveList);
			Assert.False(Find<Button>("btnCreateGraphImages").Enabled);

			AnswerDialogs(menu.PerformClick, d =>
				{
					((FormSettings) d).SerialNumber = "1";
					d.DialogResult = DialogResult.Cancel;
				});
			Assert.Equal("9", Settings.Default.SerialNumber);
			Assert.Equal("Total Dive Time for Unit 9 : 0 Hours 2 Minutes", LabelText("lblTotalDiveTime"));

			// An empty folder is stored too, and the total then cannot be calculated.
			AnswerDialogs(menu.PerformClick, d =>
				{
					((FormSettings) d).LogfileFolder = "";
					d.DialogResult = DialogResult.OK;
				});
			WaitFor(() => LabelText("lblTotalDiveTime") == "Could not calculate Total Dive Time");
		}

		[Fact]
		public void TotalDiveTime_SumsTheUnitsFilesWithMoreThanTwoDepthRecords()
		{
			// Sixty-three records 60 s apart span 62 minutes; adding 2 from the lower-case second
			// file gives 64, shown as 1 hour 4 minutes.
			Log("MK6_SN42_1.csv", new[] {"header"}.Concat(Enumerable.Range(0, 63).Select(i => i * 60 + ",8,5")).ToArray());
			Log("mk6_sn42_2.csv", "header", "0,8,5", "60,8,5", "120,8,5");
			// This file has only two depth records, the SN7 file is another unit's and the empty
			// file adds nothing, so none of them count.
			Log("MK6_SN42_3.csv", "header", "0,8,5", "60,8,5");
			Log("MK6_SN7_4.csv", "header", "0,8,5", "60,8,5", "120,8,5");
			Log("MK6_SN42_5.csv");
			Settings.Default.SerialNumber = "42";
			Start();

			Assert.Equal("Total Dive Time for Unit 42 : 1 Hours 4 Minutes", LabelText("lblTotalDiveTime"));
		}

		[Fact]
		public void TotalDiveTime_WithoutAFolder_CannotBeCalculated()
		{
			Settings.Default.LogFolder = "";
			Start();

			Assert.Equal("Could not calculate Total Dive Time", LabelText("lblTotalDiveTime"));
			Assert.Empty(Files.Items);
		}
	}
}
