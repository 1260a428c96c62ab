namespace dq
{
    public static class QuestionRescorer
    {
        public static App.Exam.Config.ExamSettings Rescore(App.Exam.Config.ExamSettings question)
        {
            string answer = (question.GetFooter() ?? "").Trim().ToUpper();
            bool right = answer != "" && answer == question.qStAnswer.Trim().ToUpper();
            question.SetOpacity(right ? question.GetScale() : 0);
            question.SetHeader("本题满分：" + question.GetScale() + "分 ◎" + (right ? "√" : "×") + "标准答案：" + question.qStAnswer.Trim() + "，您的答案：" + answer + "◎");
            return question;
        }
    }
}
