namespace App.Exam
{
 using System.Windows.Forms;
  
 public partial class MainForm : System.Windows.Forms.Form
 {
    private void ReloadContent()
    {
        this.StartDatabaseService();
    }

  private class ExamItem
  {
   
     private int questionNo;  
  
    public int QuestionNo
    {
        get {return questionNo; }
        set { questionNo = value; }
    }
    
    
    private string category = "";  
    public string tClass
    {
        get {return category; }
        set { category = value; }
    }
    private string categoryName = "";  
    public string tCName
    {
        get {return categoryName; }
        set { categoryName = value; }
    }
    private string questionCode = "";  
    public string QuestionCode
    {
        get {return questionCode; }
        set { questionCode = value; }
    }
    
    private string description = "";  
    public string qDescription
    {
        get {return description; }
        set { description = value; }
    }
    private string score = "";  
    public string tScore
    {
        get {return score; }
        set { score = value; }
    }
  }

 }
}
