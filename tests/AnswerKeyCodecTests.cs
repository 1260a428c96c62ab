using System.Text;
using Xunit;

namespace ZalneVik.Tests
{
    public class AnswerKeyCodecTests
    {
        // answer keys are stored encoded by TelegraphCodec with their characters swapped in pairs; QuestionLoader decodes them
        [Fact]
        public void EncodedAnswerKeyDecodesThroughQuestionLoader()
        {
            string plain = "W1,1,字体,1,,段落,宋体◎W2,1,对齐,2,,,居中";
            string enc = new TelegraphCoding.TelegraphCodec().EncodeText(plain, 3);
            var swapped = new StringBuilder();
            for (int i = 0; i + 1 < enc.Length; i += 2) swapped.Append(enc[i + 1]).Append(enc[i]);
            if (enc.Length % 2 == 1) swapped.Append(enc[enc.Length - 1]);
            Assert.Equal(plain, QuestionSources.QuestionLoader.DecodeText(swapped.ToString()));
        }
    }
}
