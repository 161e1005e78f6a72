using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace Quametra
{
    public class QuametraCsvReader
    {

        //This type declaration makes a delegate type with the method signature we want
        public delegate void ReadLineDelegate(int line_index, List<string> line);


        //This is methos is what you'll call from your other code
         public void LoadFromFile(string file_name, ReadLineDelegate line_reader)
        {
            LoadFromString(File.ReadAllText(file_name), line_reader);

        }
        //This method would also stand alone if you've already got csv text loaded.
        public void LoadFromString(string file_contents, ReadLineDelegate line_reader)
        {
            // Parser with a single cursor: commas split cells, newlines end rows, quotes group
            // text, and "" inside quotes becomes one quote.
            int end = file_contents.Length;
            int cursor = 0;
            List<string> line = new List<string>();
            int line_num = 0;
            StringBuilder sb = new StringBuilder(string.Empty);
            bool inside_quote = false;


            while (cursor < end)
            {
                //Now let's look at the next character
                char c = file_contents[cursor++];

                switch (c)
                {
                    case '"':

                        if (!inside_quote)
                        {
                            inside_quote = true;
                        }
                        else
                        {
                            // A closing quote at the very end of the text flushes the final cell
                            // and row.
                            if (cursor == end)
                            {
                                inside_quote = false;
                                goto case '\n';
                            }

                            else if (file_contents[cursor] == '"')
                            {
                                sb.Append("\"");
                                cursor++;
                            }

                            else
                            {
                                inside_quote = false;
                            }
                        }

                        break;

                    // A newline shares the comma handling; inside quotes it is kept as text.
                    case '\n':
                        goto case ',';

                    // Carriage returns are always dropped, even inside quotes, so CRLF input reads
                    // like LF.
                    case '\r':
                        break;
                    case ',':

                        if (inside_quote)
                        {
                            sb.Append(c);
                        }
                        else
                        {
                            line.Add(sb.ToString());
                            // Clearing the builder here keeps text from leaking into the next
                            // cell.
                            sb.Length = 0;

                            if (c == '\n' || c == '"')
                            {
                                //We're at the end of a line, so we need to pass the control 
                                //to someone else.  There's probablye a better way to do this, 
                                //but a delegate works for now.

                                line_reader(line_num++, line);
                                // The same list is reused for every row, so callers must copy it
                                // if they keep it.
                                line.Clear();
                            }
                        }

                        break;

                    default:
                        //If we didn't get a special character, 
                        //we just stick it on the end of the current value.
                        sb.Append(c);
                        break;
                }

            }

            // Flushes a last row with no trailing newline; empty input calls the delegate zero
            // times.
            if (sb.Length > 0 || line.Count > 0)
            {
                line.Add(sb.ToString());
                line_reader(line_num, line);
            }
        }



    }
}
