namespace ez
{
    public class QuestionLoader : QuestionBank.QuestionLoader { }
}
