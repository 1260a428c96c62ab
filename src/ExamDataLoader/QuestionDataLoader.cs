/*
 * Loads the questions for an exercise into AppCore.AppConfig and sets the timing limits. It
 * ensures special files for non-choice questions and writes the start time and question count to a
 * file. initDataFile then installs each question's resources in order, and IsFileStale reads the
 * stored start time to decide whether a file was written after the exam began. Both depend on
 * LoadExamQuestions having run first.
 */
namespace ExamDataLoader  {
  public class QuestionDataLoader {
    //by pfxml
    public int LoadExamQuestions ( Exercises.ExerciseRecord ntype ) {
      AppCore.AppConfig.SetQuestions(new QuestionLoading.QuestionBuilder().BuildExamQuestions(ntype));
      AppCore.AppConfig.SetIsOffline(false);
      AppCore.AppConfig.SetIsDebug(false);
      AppCore.AppConfig.SetMaxCount(ntype.eTime);
      // A time limit of 5 or less is replaced by 60, and the row maximum is copied from the
      // result.
      if ( AppCore.AppConfig.GetMaxCount() <= 5  ) {
        AppCore.AppConfig.SetMaxCount(60);
      }
      AppCore.AppConfig.SetMaxRows(AppCore.AppConfig.GetMaxCount());
      //检测文件是否完整
      foreach ( App.Exam.Config.ExamSettings qus in AppCore.AppConfig.GetQuestions() ) {
        if ( !ez.QuestionLoader.IsChoiceClass(qus.qClass) ) {
          //check and download special Files,url="quesFile\specialFileNames\specialFilePaths
          new Study.Catalog.QuestionCatalog().copySpecialFileList(Study.Catalog.QuestionCatalog.FindQuestionClass(qus.qClass));
        }
      }
      // The start-time file holds the time string on its first line and the question count on its
      // second; IsFileStale reads the first line.
      string filepath = new dn.StringHelper().GetTimeString();
      //存储开始时间和试题数量
      FileIO.FileHelper.WriteTextFile(new AppFiles.AppFilePaths().GetExamStartTimePath(),filepath+"\r\n"+AppCore.AppConfig.GetQuestions().Count,"GB2312");
      return AppCore.AppConfig.GetQuestions().Count;
    }
    public void initDataFile ( System.Windows.Forms.ProgressBar pBar = null ) {
      //start to copyFile
      if ( AppCore.AppConfig.GetQuestions() == null || AppCore.AppConfig.GetQuestions().Count < 1  ) {
        System.Threading.Thread.Sleep(1000);
        return;
      }
      AppCore.AppConfig.SetStatusText("[startdatafile]");
      if ( pBar != null ) {
        pBar.Minimum = 0;
        pBar.Maximum = AppCore.AppConfig.GetQuestions().Count;
      }
      for ( int i = 0 ; i < AppCore.AppConfig.GetQuestions().Count ; i ++ ) {
        // The current index is stored before each install, so code that reads the current question
        // index, such as picture loading in RtfFormatter, sees the question being installed.
        AppCore.AppConfig.SetQuestionIndex(i);
        //初始化试题文件
        new Study.Downloads.ResourceInstaller().InstallResource(AppCore.AppConfig.GetQuestions()[i]);
        if ( pBar != null ) {
          // The bar reaches Count - 1 at most, never its Maximum.
          pBar.Value = i;
        }
        FileIO.FileHelper.WriteLog(System.Windows.Forms.Application.StartupPath+"\\initquesfile.txt","initDataFile",("[第"+(i+1)+"题]"),"","");
      }
      //完工
      AppCore.AppConfig.SetStatusText("[finishdatafile]");
      //finish copyFile
    }
    //=ture-已经提高，=false-继续等候
    public bool IsFileStale ( string ifile ) {
      // Returns true only when the file exists and its last write is more than 5 seconds after the
      // stored start. Whole seconds are truncated, so 5.9 s gives false and 6.2 s gives true. A
      // missing file gives false.
      bool ReBoolValue = false;
      if ( !System.IO.File.Exists(ifile) ) {
        return ReBoolValue;
      }
      System.IO.FileInfo ImportFile = new System.IO.FileInfo(ifile);
      System.DateTime ForMDate = ImportFile.LastWriteTime;

      System.DateTime BackMDate = dn.StringHelper.ParseDateTime(FileIO.FileHelper.ReadFirstLine(new AppFiles.AppFilePaths().GetExamStartTimePath(),"GB2312"));
      ReBoolValue = ((int)ForMDate.Subtract(BackMDate).TotalSeconds > 5);
      return ReBoolValue;
    }
  }
}
