/*
 * Cycles through an array of lines, returning the next trimmed line on each call and wrapping to
 * the first after the last.
 */
namespace MSN_Status_Bar
{
    using System;
    using System.Windows.Forms;

    public class TextBlockScroller : IScroller
    {
        private string[] mTextBlock;
        private int index = -1;

        public TextBlockScroller(string[] textblocktext)
        {
            this.TextBlock = textblocktext;
        }

        public string MakeMessage()
        {
            this.index = (this.index + 1) % this.mTextBlock.Length;
            return this.mTextBlock[this.index].Trim();
        }

        public string[] TextBlock
        {
            set
            {
                this.mTextBlock = value;
                // Resetting to -1 makes the next call start at the first line.
                this.index = -1;
            }
        }
    }
}
