/*
 * Shows one question, chosen by the application's current question index, inside a hosted editor
 * control. On load, the form builds its title from the question and its class data and picks one
 * of two editor controls. It points that control at a material folder for the question and sizes
 * itself to fit it. The control's change events close the form once the application status reads
 * "btnClose".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DragLine.Forms {

    public class DragLineForm : Form {

        App.Exam.Config.ExamSettings question;
        private System.ComponentModel.IContainer components;

        private void OnFormLoad(object e, EventArgs o) {
            // The stored question index must be within the question list.
            this.question = AppCore.AppConfig.GetQuestions()[AppCore.AppConfig.GetQuestionIndex()];
            ClassConfig.ClassSettings sx = Study.Catalog.QuestionCatalog.FindQuestionClass(this.question.qClass);
            this.Text = (this.question.GetIndex() + 1) + "-" + sx.qCName + "["
                + this.question.qClass + dn.StringHelper.PadNumber(this.question.Number, 2) + this.question.GetDefaultName() + AppCore.AppConfig.GetAppClass()
                + "_" + dn.StringHelper.Mid(AppCore.AppConfig.GetProductVersion(), 4, 2) + dn.StringHelper.Mid(AppCore.AppConfig.GetProductVersion(), 8, 1) + "]";
            // An index of 3 gives the data directory followed by "im_3\".
            string qq = AppCore.AppConfig.GetDataDirectory() + "im_" + AppCore.AppConfig.GetQuestionIndex() + "\\";
            // The check requires "> 0", so a source directory that starts with "(drag)" gets the
            // line editor.
            if (sx.GetSourceDir().IndexOf("(drag)") > 0) {
                c.DragBlankControl aa = new c.DragBlankControl();
                aa.MaterialFolder = qq;
                aa.Location = new Point(0, 0);
                aa.AddChangedHandler(this.OnControlChanged);
                this.Controls.Add(aa);
            }
            else {
                App.LineEditor.LineEditorControl aa = new App.LineEditor.LineEditorControl();
                aa.MaterialFolder = qq;
                aa.Location = new Point(0, 0);
                aa.AddChangedHandler(this.OnControlChanged);
                this.Controls.Add(aa);
            }
            // Controls[0] is the single editor just added.
            this.ClientSize = this.Controls[0].Size;
        }

        private void OnControlChanged(object e, EventArgs o) {
            // Changes with any other status leave the form open.
            if (AppCore.AppConfig.GetStatusText() == "btnClose") {
                this.Close();
            }
        }

        public DragLineForm() {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With ControlBox off, the window has no close button, so only a "btnClose" status closes
        /// it.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1184, 637);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMDragLine";
            this.Text = "FrmMDragLine";
            this.Load += new EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);
        }

    }

}
