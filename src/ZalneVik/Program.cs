using System;
using System.Windows.Forms;

namespace ZalneVik
{
    // The start: the teacher console when the exe runs from a "_teacher" folder, else the student client.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (new ExamFiles.ExamFilePaths().IsTeacherVersion())
                Application.Run(new App.Exam.MainForm());
            else
                Application.Run(new ExamPractice.MainForm());
        }
    }
}
