/*
 * Drives the page through Program.Tap the way a user would, then checks the displayed number and
 * all ten switch images. A key is found by its text, an image button by its image file and a
 * switch by its x:Name. xUnit creates a new instance for each test, so the field gives every test
 * a fresh App and page, and no state carries over between tests.
 */
using GalriTro.Example;
using Xamarin.Forms;
using Xunit;

namespace GalriTro.Tests
{
    public class MainPageTests
    {
        readonly ContentPage page = (ContentPage)new App().MainPage;

        void Tap(params string[] names)
        {
            foreach (var name in names)
            {
                // Passing the name as the message means a failed assertion shows which control
                // could not be found.
                Assert.True(Program.Tap(page, name), name);
            }
        }

        // The display shows the number and each switch dip_N its bit of value 2^(N-1).
        void AssertScreen(int number)
        {
            Assert.Equal(number.ToString(), page.FindByName<Label>("resultText").Text);
            for (var n = 1; n <= 10; n++)
            {
                var image = ((FileImageSource)page.FindByName<ImageButton>("dip_" + n).Source).File;
                // Example: 513 is 1000000001 in binary, so only dip_1 and dip_10 show Dip_ON.png.
                Assert.Equal((number >> (n - 1) & 1) == 1 ? "Dip_ON.png" : "Dip_OFF.png", image);
            }
        }

        [Fact]
        public void StartsAtZeroWithAllSwitchesOff()
        {
            AssertScreen(0);
        }

        [Fact]
        public void KeysAppendDigitsAndSetTheSwitches()
        {
            Tap("5", "1", "3");
            AssertScreen(513);
            // A leading 0 leaves the number at 0, so it does not count as a digit, and this
            // sequence still ends at 1023 with every switch on.
            Tap("lixeira.png", "0", "1", "0", "2", "3");
            AssertScreen(1023);
        }

        [Theory]
        [InlineData("1", "0", "2", "4")]
        [InlineData("1", "0", "0", "0", "7")]
        public void NumberOverLimitOrFifthDigitGoesBackToZero(params string[] keys)
        {
            // 1024 is one more than ten bits can hold, and 10007 has a fifth digit; either one
            // resets the screen to 0.
            Tap(keys);
            AssertScreen(0);
        }

        [Fact]
        public void UpAddsOneAndWrapsPast1023()
        {
            Tap("setaUP.png");
            AssertScreen(1);
            Tap("setaUP.png");
            AssertScreen(2);
            // One more than 1023 wraps to 0 instead of showing 1024.
            Tap("lixeira.png", "1", "0", "2", "3", "setaUP.png");
            AssertScreen(0);
        }

        [Fact]
        public void DownTakesOneAwayAndFromZeroGives1023()
        {
            Tap("setaDOWN.png");
            AssertScreen(1023);
            Tap("setaDOWN.png");
            AssertScreen(1022);
            // Dropping the last digit of 1022 leaves 102.
            Tap("backSpace.png");
            AssertScreen(102);
            // After clearing, 1 and then down gives 0, and the digits that follow build 1023 up
            // from zero.
            Tap("lixeira.png", "1", "setaDOWN.png", "1", "0", "2", "3");
            AssertScreen(1023);
        }

        [Fact]
        public void BackspaceDropsTheLastDigitThenShowsZero()
        {
            Tap("4", "2", "backSpace.png");
            AssertScreen(4);
            Tap("backSpace.png");
            AssertScreen(0);
        }

        [Fact]
        public void ClearGoesBackToZero()
        {
            Tap("7", "7", "lixeira.png");
            AssertScreen(0);
        }

        [Fact]
        public void EachSwitchAddsItsValueWhenOffAndTakesItAwayWhenOn()
        {
            var number = 0;
            for (var n = 1; n <= 10; n++)
            {
                Tap("dip_" + n);
                // Switch n is worth 2^(n-1), so turning all ten on sums to 1023, and the second
                // loop brings the number back to 0.
                number += 1 << (n - 1);
                AssertScreen(number);
            }
            for (var n = 1; n <= 10; n++)
            {
                Tap("dip_" + n);
                number -= 1 << (n - 1);
                AssertScreen(number);
            }
            // From 0, dip_10 gives 512, and backspace then drops its last digit to give 51.
            Tap("dip_10", "backSpace.png");
            AssertScreen(51);
        }

        [Fact]
        public void ExampleTapsEachArgumentAndEndsOnAnUnknownOne()
        {
            Assert.Equal(0, Program.Main(new[] { "1", "0", "2", "3", "setaUP.png", "dip_10" }));
            // resultText is a label, not a key, image button or switch, so Tap fails and Main
            // returns 1.
            Assert.Equal(1, Program.Main(new[] { "1", "resultText" }));
        }
    }
}
