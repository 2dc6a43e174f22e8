/*
 * Fixes the stepping rules of the two local scrollers: MessageScroller's fixed-width window that
 * wraps around its text, and TextBlockScroller's line-by-line cycling. Assertions call MakeMessage
 * repeatedly on one instance, so every expected string depends on the calls before it.
 */
namespace MSN_Status_Bar.Tests
{
    using Xunit;

    public class MessageScrollerTests
    {
        /// <summary>
        /// Sets the width and then a starting index and direction, so a test can begin partway
        /// through the text.
        /// </summary>
        private static MessageScroller Make(string text, int numChars, int index, bool reverse)
        {
            MessageScroller scroller = new MessageScroller();
            scroller.TextBoxMessage = text;
            scroller.setNumChars(numChars);
            scroller.MessageIndex = index;
            scroller.Reverse = reverse;
            return scroller;
        }

        [Fact]
        public void ForwardWindowMovesOneCharacterAndWrapsToTheStart()
        {
            // Starting at index 2 of "abcde" with width 3 gives "cde". The next start is 3, which
            // takes "de" and wraps to "a".
            MessageScroller scroller = Make("abcde", 3, 2, false);
            Assert.Equal("cde", scroller.MakeMessage());
            Assert.Equal("dea", scroller.MakeMessage());
            Assert.Equal("eab", scroller.MakeMessage());
            Assert.Equal("abc", scroller.MakeMessage());
        }

        [Fact]
        public void ShortTextIsPaddedToTheWindow()
        {
            // "ab" is shorter than 4, so two spaces pad it to "ab  ". The padding stays part of
            // the loop, so the next window "b  a" carries the spaces before wrapping.
            MessageScroller scroller = Make("ab", 4, 0, false);
            Assert.Equal("ab  ", scroller.MakeMessage());
            Assert.Equal("b  a", scroller.MakeMessage());
        }

        [Fact]
        public void ReverseWindowMovesBackOneCharacterAndWrapsFromZeroToTheEnd()
        {
            // In reverse, index 1 gives "bcd" and index 0 gives "abc". From 0 the start wraps to
            // the last index 4, which gives "eab".
            MessageScroller scroller = Make("abcde", 3, 1, true);
            Assert.Equal("bcd", scroller.MakeMessage());
            Assert.Equal("abc", scroller.MakeMessage());
            Assert.Equal("eab", scroller.MakeMessage());
        }
    }

    public class TextBlockScrollerTests
    {
        [Fact]
        public void GivesEachLineTrimmedAndWrapsToTheFirst()
        {
            // Leading and trailing spaces and the tab are expected to be trimmed from each line.
            TextBlockScroller scroller = new TextBlockScroller(new string[] { " one ", "two\t" });
            Assert.Equal("one", scroller.MakeMessage());
            Assert.Equal("two", scroller.MakeMessage());
            Assert.Equal("one", scroller.MakeMessage());
        }

        [Fact]
        public void NewBlockStartsAtItsFirstLine()
        {
            TextBlockScroller scroller = new TextBlockScroller(new string[] { "one", "two" });
            scroller.MakeMessage();
            // After one call on the old block, the new block returns "x", not "y", so assigning
            // TextBlock resets the position.
            scroller.TextBlock = new string[] { "x", "y" };
            Assert.Equal("x", scroller.MakeMessage());
        }
    }
}
