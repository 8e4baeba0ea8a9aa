/*
 * Reads CSV text from a stream into a table of string rows, holds every row at one column count,
 * and writes the table back with every field quoted. Initialize splits each physical line on
 * commas, rejoins the pieces that belong to one quoted field, and unquotes them. A quoted field
 * never spans physical lines; one still open at the end of a line is stored as read. The column
 * count comes from the constructor or, when negative, from the first row kept. Add pads or cuts
 * every row to that count, so the indexers and GetCSVString can rely on it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace MDBaaSCommonLib.Text
{
    public class CSVBase
    {
        /// <summary>
        /// Leaves the column count at 0, so Add stores empty rows until Initialize sets a count.
        /// </summary>
        protected CSVBase()
        {
        }

        /// <summary>
        /// Takes the column count from the first row, skips blank lines and reads UTF-8.
        /// </summary>
        public CSVBase(Stream read_stream)
        {
            Initialize(read_stream, -1, true, System.Text.Encoding.UTF8);
        }

        public CSVBase(Stream read_stream, Encoding text_encoding)
        {
            Initialize(read_stream, -1, true, text_encoding);
        }

        public CSVBase(Stream read_stream, bool IgnoreBlankLine)
        {
            Initialize(read_stream, -1, IgnoreBlankLine, System.Text.Encoding.UTF8);
        }

        public CSVBase(Stream read_stream, bool IgnoreBlankLine, Encoding text_encoding)
        {
            Initialize(read_stream, -1, IgnoreBlankLine, text_encoding);
        }

        public CSVBase(Stream read_stream, int columnCount, bool IgnoreBlankLine, Encoding text_encoding)
        {
            Initialize(read_stream, columnCount, IgnoreBlankLine, text_encoding);
        }

        /// <summary>
        /// After Add, each inner list holds exactly myColumnCount values.
        /// </summary>
        private List<List<string>> lines = new List<List<string>>();
        /// <summary>
        /// A negative value means the first row read by Initialize fixes the count.
        /// </summary>
        private int myColumnCount;
        private const string COMMA_STRING = ",";
        private const char COMMA_CHAR = ',';
        private System.Text.Encoding TextEncoding;

        /// <summary>
        /// Only spaces and tabs count as padding around quotes; other whitespace is kept.
        /// </summary>
        private char[] TRIM_CHARS = new char[] { ' ', '\t' };

        private static Regex regex_IsFirstQuote = new Regex(@"^\s*([""][^""])", RegexOptions.IgnoreCase);
        private static Regex regex_IsLastQuote = new Regex(@"([""]{1,})\s*$", RegexOptions.IgnoreCase);

        //load
        public void Initialize(Stream read_stream, int columnCount, bool IgnoreBlankLine, Encoding text_encoding)
        {
            // Rows are appended to any already held, and the column count is replaced by the
            // argument on each call.
            this.myColumnCount = columnCount;
            TextEncoding = text_encoding;

            // Disposing the reader also closes read_stream, so the caller's stream cannot be used
            // afterwards.
            using (System.IO.StreamReader r = new System.IO.StreamReader(read_stream, TextEncoding))
            {
                string org_deal_line;
                List<string> oneLine;
                string tempCSV;

                // True while pieces of one quoted field are being joined; it resets at the start
                // of each physical line.
                bool isContinueLine = false;

                string tempOneCSV = string.Empty;

                while ((org_deal_line = r.ReadLine()) != null)
                {
                    oneLine = new List<string>();

                    tempCSV = string.Empty;

                    // Split also breaks at commas inside quotes; the loop below rejoins those
                    // pieces.
                    string[] splitLine = org_deal_line.Split(COMMA_CHAR);

                    isContinueLine = false;

                    for (int index = 0; index < splitLine.Length; index++)
                    {
                        if (isContinueLine)
                        {
                            // Restores the comma that Split removed. For the line "a,b",c the
                            // pieces are "a, b" and c; "a opens a field and is held, "a,b" then
                            // both opens and closes and becomes a,b, and c is added as is.
                            tempOneCSV = tempCSV + COMMA_STRING + splitLine[index];
                        }
                        else
                        {
                            tempOneCSV = splitLine[index];
                        }

                        bool isContinuable = false;

                        string trimL = tempOneCSV.TrimStart(TRIM_CHARS);
                        if (trimL.StartsWith("\""))
                        {
                            isContinuable = true;
                            // Only an odd run of leading quotes opens a field: """x is an opening
                            // quote plus an escaped pair, while "" is an escaped quote or an empty
                            // quoted field.
                            if ((trimL.Length - trimL.TrimStart('"').Length) % 2 == 0)
                            {
                                isContinuable = false;
                            }
                        }

                        bool isFinishable = false;
                        int trailingQuoteCount = 0;
                        string trimR = tempOneCSV.TrimEnd(TRIM_CHARS);
                        string trimmed = tempOneCSV.Trim(TRIM_CHARS);
                        for (int j = trimR.Length - 1; j >= 0; j--)
                        {
                            if (trimR[j] != '\"')
                            {
                                break;
                            }
                            trailingQuoteCount++;
                        }
                        // An odd run of trailing quotes closes a field: for a piece ending in
                        // abc""" the run is 3, one closing quote plus one escaped pair.
                        // A piece of quotes alone, such as the " before a value starting with a
                        // comma, only opens a field: it is the opening quote and escaped pairs.
                        if (trailingQuoteCount % 2 == 1 && trailingQuoteCount < trimmed.Length)
                        {
                            isFinishable = true;
                        }
                        // A piece that is exactly two quotes after trimming is an empty quoted
                        // field, and the Substring below turns it into an empty string.
                        if (trailingQuoteCount == 2 && trailingQuoteCount == trimmed.Length)
                        {
                            isContinuable = true;
                            isFinishable = true;
                        }

                        // A piece that opens no field is stored untouched, keeping its spaces and
                        // any quotes, such as ""x.
                        if (isContinuable)
                        {
                            if (isFinishable)
                            {
                                isContinueLine = false;
                                tempCSV = string.Empty;
                                // Removes exactly one enclosing quote at each end, then unescapes
                                // each pair; a field that closes holds at least two quotes.
                                tempOneCSV = trimmed.Substring(1, trimmed.Length - 2).Replace("\"\"", "\"");
                            }
                            else
                            {
                                isContinueLine = true;
                                tempCSV = tempOneCSV;
                                continue;
                            }
                        }

                        oneLine.Add(tempOneCSV);

                    }

                    //残りカスがあったら
                    if (isContinueLine)
                    {
                        // An unclosed field is stored raw with its quotes and rejoined commas; the
                        // line "a,b gives the single value "a,b.
                        oneLine.Add(tempOneCSV);
                    }

                    List<string> tempList = new List<string>();
                    for (int m = 0; m < oneLine.Count; m++)
                    {
                        tempList.Add(oneLine[m]);
                    }

                    // A row is blank when its values joined together are only whitespace, as for
                    // an empty line or one holding just ",,".
                    if (IgnoreBlankLine && (string.Empty).Equals(String.Join("", tempList).Trim()))
                    {
                        continue;
                    }

                    // Later rows longer than the first are cut by Add; with 3 values first, a row
                    // of 5 loses its last 2.
                    if (this.myColumnCount < 0)
                    {
                        this.myColumnCount = tempList.Count;
                    }

                    Add(tempList);
                }
            }
        }

        /// <summary>
        /// Builds an empty table to fill with Add; the count is stored as given, and a negative one
        /// makes Add store empty rows.
        /// </summary>
        public CSVBase(int columnCount, Encoding text_encoding)
        {
            this.myColumnCount = columnCount;
            TextEncoding = text_encoding;
        }

        /// <summary>
        /// Out-of-range indexes throw ArgumentException rather than an index exception.
        /// </summary>
        public string this[int rowIndex, int columnIndex]
        {
            get
            {
                if (rowIndex >= 0 && rowIndex < lines.Count)
                {
                    List<string> targetLine = lines[rowIndex];
                    if (targetLine != null)
                    {
                        if (columnIndex >= 0 && columnIndex < targetLine.Count)
                        {
                            return targetLine[columnIndex];
                        }
                        else
                        {
                            throw new System.ArgumentException("columnIndexが範囲外です");
                        }
                    }
                    else
                    {
                        throw new System.ArgumentException("内部状態が不正です");
                    }
                }
                else
                {
                    throw new System.ArgumentException("rowIndexが範囲外です");
                }
            }
        }

        /// <summary>
        /// Returns the stored list itself, so changes made through it change the table.
        /// </summary>
        public List<string> this[int rowIndex]
        {
            get
            {
                if (rowIndex >= 0 && rowIndex < lines.Count)
                {
                    List<string> targetLine = lines[rowIndex];
                    if (targetLine != null)
                    {
                        return targetLine;
                    }
                    else
                    {
                        throw new System.ArgumentException("内部状態が不正です");
                    }
                }
                else
                {
                    throw new System.ArgumentException("rowIndexが範囲外です");
                }
            }
        }

        public int RowCount
        {
            get { return (lines.Count); }
        }

        public int ColumnCount
        {
            get { return (this.myColumnCount); }
        }

        /// <summary>
        /// With a count of 3, [a] is stored as [a, "", ""] and [a, b, c, d] as [a, b, c].
        /// </summary>
        public void Add(List<string> vals)
        {
            List<string> targetLine = new List<string>();
            for (int i = 0; i < myColumnCount; i++)
            {
                if (i < vals.Count)
                {
                    targetLine.Add(vals[i]);
                }
                else
                {
                    targetLine.Add(string.Empty);
                }
            }
            lines.Add(targetLine);
        }

        /// <summary>
        /// Out-of-range indexes get the exception List.RemoveAt throws.
        /// </summary>
        public void RemoveAt(int index)
        {
            lines.RemoveAt(index);
        }

        public void Clear()
        {
            lines.Clear();
        }

        public void Save(Stream write_stream)
        {
            try
            {
                // Disposing the writer also closes write_stream.
                using (System.IO.StreamWriter myWriter = new System.IO.StreamWriter(write_stream, TextEncoding))
                {
                    myWriter.Write(GetCSVString());
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override string ToString()
        {
            return GetCSVString();
        }

        /// <summary>
        /// The row [a, b"c] is written as "a","b""c" followed by CRLF; every row, the last
        /// included, ends with CRLF.
        /// </summary>
        public string GetCSVString()
        {
            StringBuilder sebuf = new StringBuilder();
            for (int i = 0; i < RowCount; i++)
            {
                for (int j = 0; j < ColumnCount; j++)
                {
                    if (j != 0)
                    {
                        sebuf.Append(COMMA_STRING);
                    }
                    // Quotes inside values are doubled, so a value holding a quote reads back the
                    // same.
                    sebuf.Append("\"");
                    sebuf.Append(this[i, j].Replace("\"", "\"\""));
                    sebuf.Append("\"");
                }
                sebuf.Append("\r\n");
            }

            return sebuf.ToString();
        }
    }
}
