/*
 * Rotates a text through a fixed-width window, forward or backward. The caller sets the text, the
 * width through setNumChars, the start index and the direction, then calls MakeMessage repeatedly.
 * Each call returns the current window and moves the shared index one step.
 */
namespace MSN_Status_Bar
{
    using System.Windows.Forms;

    public class MessageScroller : IScroller
    {
        private int messageIndex;
        private int messageChars;
        private string textBoxMessageText;
        private bool isReverse;

        public int MessageIndex
        {
            set
            {
                this.messageIndex = value;
            }

            get
            {
                return this.messageIndex;
            }
        }

        public bool Reverse
        {
            set
            {
                this.isReverse = value;
            }

            get
            {
                return this.isReverse;
            }
        }

        public string TextBoxMessage
        {
            set
            {
                this.textBoxMessageText = value;
            }

            get
            {
                return this.textBoxMessageText;
            }
        }

        /// <summary>
        /// The index must lie within the text, or Substring throws.
        /// </summary>
        public string MakeMessage()
        {
            // Padding to the window width keeps the wrap-around slice below in range. The padded
            // text replaces the stored one.
            if (this.textBoxMessageText.Length < this.getNumChars())
            {
                this.textBoxMessageText = this.textBoxMessageText.PadRight(this.getNumChars(), ' ');
            }
            string str = "";
            if (!this.isReverse)
            {
                str = this.textBoxMessageText.Substring(this.messageIndex);
                if (str.Length > this.getNumChars())
                {
                    str = str.Substring(0, this.getNumChars());
                }
                else if (str.Length < this.getNumChars())
                {
                    // Wraps to the start: with text ABCDE, width 3 and index 3, DE gets A appended
                    // to make DEA, and the index moves to 4.
                    str = str + this.textBoxMessageText.Substring(0, this.getNumChars() - str.Length);
                }
                this.messageIndex = (this.messageIndex + 1) % this.textBoxMessageText.Length;
                return str;
            }
            // The text twice over holds the whole window, its wrap-around part included.
            str = (this.textBoxMessageText + this.textBoxMessageText).Substring(this.messageIndex, this.getNumChars());
            // Steps back one, so index 0 wraps to the last position.
            this.messageIndex = ((this.messageIndex - 1) + this.textBoxMessageText.Length) % this.textBoxMessageText.Length;
            return str;
        }

        private int getNumChars()
        {
            return this.messageChars;
        }

        public void setNumChars(int numChars)
        {
            this.messageChars = numChars;
        }
    }
}
