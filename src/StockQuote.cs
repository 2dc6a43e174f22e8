/*
 * Fetches a CSV quote for one ticker symbol from a web service and formats it as symbol, price and
 * percent change. Each MakeMessage call makes a fresh request, and any failure yields an empty
 * string.
 */
namespace MSN_Status_Bar
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    public class StockQuote : IScroller
    {
        private string mURL;

        public StockQuote(string whichStock)
        {
            this.mURL = "http://download.finance.yahoo.com/d/quotes.csv?s=ERTS&f=sl1d1t1c1ohgv&e=.csv";
            this.mURL = string.Format("http://download.finance.yahoo.com/d/quotes.csv?s={0}&f=sl1d1t1c1ohgv&e=.csv", whichStock.ToUpper());
        }

        public string MakeMessage()
        {
            string str;
            try
            {
                StreamReader reader = new StreamReader(WebRequest.Create(this.mURL).GetResponse().GetResponseStream());
                str = reader.ReadToEnd();
                // Closing the response frees its connection for the next quote.
                reader.Close();
                str = str.Replace("\"", "");
                string[] strArray = str.Split(new char[] { ',' });
                // Column 4 holds the change and column 1 the last price. The invariant culture
                // reads the decimal point the same way on any locale.
                double change = Convert.ToDouble(strArray[4], CultureInfo.InvariantCulture);
                double price = Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture);
                double previousClose = price - change;
                // For price 52.50 and change 2.50, the previous close is 50 and the result is
                // 5.00.
                double percent = ((price - previousClose) / previousClose) * 100.0;
                // Only gains get an explicit plus, and losses keep their own minus sign.
                str = string.Format("{0}: {1} ({2}{3:0.00}%)", strArray[0], strArray[1], (percent > 0.0) ? "+" : "", percent);
            }
            catch (Exception)
            {
                str = "";
            }
            return str;
        }
    }
}
