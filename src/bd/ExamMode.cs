namespace bd
{
    // 答题方式。同一方式在各窗体中名字不同，取值相同：
    // 0 单元练习；1 模拟考场；2 全真考场；3 教师端考试(300)；Formal/Mock/Timed 等三者组只整体比较
    public enum ExamMode
    {
        Practice = 0, fNone = 0, Default = 0, Normal = 0,
        Exam = 1, Mock = 1, MockExam = 1, fUnit = 1, X = 1, pEba = 1,
        RealExam = 2, Formal = 2, FormalExam = 2, fPrac = 2, H = 2, pEbb = 2,
        Answer = 3, RandomExam = 3, BackExam = 3, Review = 3, Timed = 3, TimedExam = 3, fExam = 3, T = 3, pEbc = 3,
        BackBZ = 4,
        Setup = 5,
        NCREMockExam = 6
    }
}
