using naichilab;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace naichilab.Tests
{
    public class CharacterStatusTests
    {
        [Fact]
        public void CorrectStatusRangeClampsToTheStageRange()
        {
            var status = new CharacterStatus();
            status.SetValue(CharacterStatusType.Kappatsu, 9);
            status.SetValue(CharacterStatusType.Sunao, 3);

            var corrected = CharacterUtil.CorrectStatusRange(CharacterGrowthStage.c20_Younen, status);

            Assert.Same(status, corrected);
            Assert.Equal(6, status.GetValue(CharacterStatusType.Kappatsu));
            Assert.Equal(3, status.GetValue(CharacterStatusType.Sunao));
            Assert.Equal(1, status.GetValue(CharacterStatusType.Unique));
        }
    }
}
