/*
 * Chooses the question source by class. Classes that QuestionBank.QuestionLoader reports as choice
 * classes go through GetQuestionFromList, and all others go through LoadQuestion; whole lists of
 * numbers go through LoadQuestions.
 */
namespace Data
{
    using Models;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class ItemLookup
    {
        public static Question2 GetItemByKey(string qc, int Nno)
        {
            if (QuestionBank.QuestionLoader.IsChoiceClass(qc))
            {
                return QuestionSources.QuestionLoader.GetQuestionFromList(qc, Nno);
            }
            return QuestionSources.QuestionLoader.LoadQuestion(qc, Nno);
        }

        public static List<Question2> GetItemList(string qc, string qNos)
        {
            return QuestionSources.QuestionLoader.LoadQuestions(qc, qNos);
        }
    }
}
