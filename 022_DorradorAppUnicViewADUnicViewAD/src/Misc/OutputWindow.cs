/*
 * Fills a docked four-column list with compile output. Each Show method passes its report's
 * errors, warnings and a step-specific summary to AddResults. AddResults appends one row per
 * error, one per warning, then a closing row with the report's result. Rows from successive steps
 * pile up until Clear is called.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.AdCompiler.Compiler;
using Dorrador.Lib.Forms;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    /// <summary>
    /// Docked window that lists the errors and warnings of each compile step, then one line with
    /// the step's result.
    /// </summary>
    public class OutputWindow : BaseForm
    {
        private readonly ListView _listViewOutput;

        public OutputWindow()
        {
            Text = "Output";
            _listViewOutput = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable
            };
            // AddResults fills these columns by position from string arrays, so the column order
            // here and the array order there must match.
            _listViewOutput.Columns.Add("Result", 80);
            _listViewOutput.Columns.Add("Code", 60);
            _listViewOutput.Columns.Add("Description", 600);
            _listViewOutput.Columns.Add("File", 160);
            Controls.Add(_listViewOutput);
        }

        public void Clear()
        {
            _listViewOutput.Items.Clear();
        }

        public void ShowCompilationResultsSystemConfiguration(CompilationReportSystemConfiguration report)
        {
            // This step has no count to report, so its result row shows only the duration.
            AddResults("System Configuration", report, report.Errors, report.Warnings, "");
        }

        public void ShowCompilationResultsControls13(CompilationReportControls13 report)
        {
            // Each count summary ends in ". " so the duration appended in AddResults reads as a
            // separate sentence.
            AddResults("Controls", report, report.Errors, report.Warnings, report.ControlQuantity + " controls. ");
        }

        public void ShowCompilationResultsDisplayVariables14(CompilationReportDisplayVariables14 report)
        {
            AddResults("Display Variables", report, report.Errors, report.Warnings, report.DisplayVariableQuantity + " display variables. ");
        }

        public void ShowCompilationResultsResources(CompilationReportResources report)
        {
            AddResults("Resources", report, report.Errors, report.Warnings,
                $"Pictures {report.PictureFileLength} bytes, icon libraries {report.CustomIconFileLength} bytes, fonts {report.CustomFontFileLength} bytes, total {report.TotalFileLength} bytes. ");
        }

        private void AddResults(string file, CompilationReport report, IEnumerable<CompilationError> errors, IEnumerable<CompilationWarning> warnings, string summary)
        {
            // Errors come before warnings, and both come before the step's result row.
            foreach (var error in errors)
            {
                _listViewOutput.Items.Add(new ListViewItem(new[] { "Error", error.ErrorCode.ToString(), error.Message, file }));
            }
            foreach (var warning in warnings)
            {
                _listViewOutput.Items.Add(new ListViewItem(new[] { "Warning", warning.WarningCode.ToString(), warning.Message, file }));
            }
            // The duration is shown only when EndTime is later than StartTime; equal or reversed
            // times leave it blank. A 1.254 s gap prints "Compiled in 1.25 s.".
            var duration = report.EndTime > report.StartTime ? $"Compiled in {(report.EndTime - report.StartTime).TotalSeconds:0.00} s." : "";
            // The result row leaves Code empty and puts the summary and duration in Description.
            _listViewOutput.Items.Add(new ListViewItem(new[] { report.Result.ToString(), "", summary + duration, file }));
        }
    }
}
