namespace dq
{
    public static class QuestionRescorer
    {
        public static App.Exam.Config.ExamSettings Rescore(App.Exam.Config.ExamSettings question)
        {
            string answer = (question.GetUserAnswer() ?? "").Trim().ToUpper();
            bool right = answer != "" && answer == question.qStAnswer.Trim().ToUpper();
            question.SetScore(right ? question.GetFullScore() : 0);
            question.SetReport("本题满分：" + question.GetFullScore() + "分 ◎" + (right ? "√" : "×") + "标准答案：" + question.qStAnswer.Trim() + "，您的答案：" + answer + "◎");
            return question;
        }
    }
}
