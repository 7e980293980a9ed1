// Stand-in for the depository's SOAP web service: reads and runs the search queries that the
// library builds. Terms are CONTAINS('t') and FREETEXT('t') over the whole record,
// CONTAINS(col, 't') and FREETEXT(col, 't') over one column, and col<n, col=n, col>n, joined by
// AND and OR (AND binds first). A column "<collection>_<field>" reads the record's elements named
// <field>. In a term, '' stands for ' and text in double quotes is a phrase.
using System;
using System.Collections.Generic;
using System.Xml;

namespace DepositoryStub
{
    public class Query
    {
        class Term
        {
            public string Field;
            public string[] Words;
            public char Operator;
            public long Number;
        }

        /// <summary>
        /// The query as groups joined by OR, each a list of terms joined by AND.
        /// </summary>
        List<List<Term>> groups = new List<List<Term>>();
        string text;
        int pos;

        /// <summary>
        /// Throws FormatException where the query can't be read.
        /// </summary>
        public Query(string query)
        {
            text = query ?? "";
            List<Term> group = new List<Term>();
            groups.Add(group);
            while (true)
            {
                group.Add(ReadTerm());
                SkipSpaces();
                if (pos == text.Length) break;
                string word = ReadWord().ToUpperInvariant();
                if (word == "OR")
                {
                    group = new List<Term>();
                    groups.Add(group);
                }
                else if (word != "AND")
                {
                    throw new FormatException("AND or OR expected at position " + pos);
                }
            }
        }

        public bool Matches(XmlDocument record)
        {
            foreach (List<Term> group in groups)
            {
                if (group.TrueForAll(term => Matches(term, record))) return true;
            }
            return false;
        }

        static bool Matches(Term term, XmlDocument record)
        {
            List<string> values = new List<string>();
            if (term.Field == null)
            {
                foreach (XmlNode node in record.SelectNodes("//text() | //@*[name() != 'xmlns' and not(starts-with(name(), 'xmlns:'))]"))
                {
                    values.Add(node.Value);
                }
            }
            else
            {
                foreach (XmlNode node in record.SelectNodes("//*[local-name()='" + term.Field + "']"))
                {
                    values.Add(node.InnerText.Trim());
                }
            }

            foreach (string value in values)
            {
                long number;
                if (term.Words != null)
                {
                    foreach (string word in term.Words)
                    {
                        if (value.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0) return true;
                    }
                }
                else if (long.TryParse(value, out number))
                {
                    if (term.Operator == '<' && number < term.Number) return true;
                    if (term.Operator == '=' && number == term.Number) return true;
                    if (term.Operator == '>' && number > term.Number) return true;
                }
            }
            return false;
        }

        Term ReadTerm()
        {
            Term term = new Term();
            SkipSpaces();
            string word = ReadWord();
            SkipSpaces();
            string function = word.ToUpperInvariant();
            if ((function == "CONTAINS" || function == "FREETEXT") && Next('('))
            {
                SkipSpaces();
                if (pos < text.Length && text[pos] != '\'')
                {
                    term.Field = Field(ReadWord());
                    SkipSpaces();
                    Expect(',');
                    SkipSpaces();
                }
                string phrase = ReadString().Trim();
                SkipSpaces();
                Expect(')');
                // CONTAINS looks for the whole term, FREETEXT for any of its words; a term in
                // double quotes is one phrase for both.
                if (function == "CONTAINS" || (phrase.Length > 1 && phrase.StartsWith("\"") && phrase.EndsWith("\"")))
                    term.Words = new string[] { phrase.Trim('"') };
                else
                    term.Words = phrase.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                return term;
            }

            term.Field = Field(word);
            if (pos == text.Length || "<=>".IndexOf(text[pos]) < 0) throw new FormatException("CONTAINS, FREETEXT or a comparison expected at position " + pos);
            term.Operator = text[pos++];
            SkipSpaces();
            if (!long.TryParse(ReadWord(), out term.Number)) throw new FormatException("a number expected at position " + pos);
            return term;
        }

        /// <summary>
        /// The field part of a column "&lt;collection&gt;_&lt;field&gt;".
        /// </summary>
        static string Field(string column)
        {
            if (column == "") throw new FormatException("a column expected");
            return column.Substring(column.IndexOf('_') + 1);
        }

        string ReadWord()
        {
            int start = pos;
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '-')) pos++;
            return text.Substring(start, pos - start);
        }

        /// <summary>
        /// A single-quoted string in which '' stands for '.
        /// </summary>
        string ReadString()
        {
            Expect('\'');
            string value = "";
            while (true)
            {
                if (pos == text.Length) throw new FormatException("unterminated string");
                if (text[pos] == '\'')
                {
                    if (pos + 1 < text.Length && text[pos + 1] == '\'')
                    {
                        value += "'";
                        pos += 2;
                        continue;
                    }
                    pos++;
                    return value;
                }
                value += text[pos++];
            }
        }

        bool Next(char c)
        {
            if (pos < text.Length && text[pos] == c)
            {
                pos++;
                return true;
            }
            return false;
        }

        void Expect(char c)
        {
            if (!Next(c)) throw new FormatException("'" + c + "' expected at position " + pos);
        }

        void SkipSpaces()
        {
            while (pos < text.Length && text[pos] == ' ') pos++;
        }
    }
}
