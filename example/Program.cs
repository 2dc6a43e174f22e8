/*
 * Runs each scroller kind from the command-line arguments and prints several consecutive
 * MakeMessage results per scroller, so the output shows how each one's state moves between calls.
 * Both MessageScrollers take the same text and width from the first two arguments, and the second
 * one runs backward. The third argument supplies a file whose lines feed a TextBlockScroller, and
 * any later arguments each become a StockQuote symbol.
 */
namespace MSN_Status_Bar.Example
{
    using System;
    using System.IO;

    /// <summary>
    /// Plays a caller's part: example MESSAGE WIDTH TEXTFILE [SYMBOL ...] prints a few
    /// MakeMessage() results of each scroller.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            MessageScroller forward = new MessageScroller();
            forward.TextBoxMessage = args[0];
            // int.Parse throws FormatException on a non-numeric width. Fewer than three arguments
            // make args[0], args[1] or args[2] throw IndexOutOfRangeException.
            forward.setNumChars(int.Parse(args[1]));
            Program.Print("forward", forward, 6);

            MessageScroller reverse = new MessageScroller();
            reverse.TextBoxMessage = args[0];
            reverse.setNumChars(int.Parse(args[1]));
            reverse.Reverse = true;
            Program.Print("reverse", reverse, 3);

            Program.Print("lines", new TextBlockScroller(File.ReadAllLines(args[2])), 4);

            // The loop starts at 3 because the first three arguments are already used, so with no
            // symbols it does not run.
            for (int i = 3; i < args.Length; i++)
            {
                Program.Print("quote", new StockQuote(args[i]), 1);
            }
        }

        /// <summary>
        /// Print calls MakeMessage on one instance, so each printed line is the next step. A calls
        /// value of zero prints nothing.
        /// </summary>
        private static void Print(string name, IScroller scroller, int calls)
        {
            for (int i = 0; i < calls; i++)
            {
                Console.WriteLine("{0}: \"{1}\"", name, scroller.MakeMessage());
            }
        }
    }
}
