/*
 * Picks one of two modes by the number of arguments and talks to the depository through a single
 * PrimeConnection. Each service call's status is checked before its result is cast. The exit code
 * is 0 on success, 1 on a failed call and 2 on wrong usage.
 */
using System;
using System.Xml;
using MivaTia.PrimeHandle;
using MivaTia.PrimeHandle.Data;

namespace Example
{
    /// <summary>
    /// A host program's part: search the depository and print each hit with its details, or print
    /// the records that cite a bibliography entry.
    /// Usage: Example.exe collection query depth | Example.exe bibliography-record-path
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            PrimeConnection conn = new PrimeConnection("", "");
            if (args.Length == 3)
            {
                // rs.result is a string array of record paths only when status is SUCCESS, so the
                // check below must come before the cast.
                ResultStruct rs = conn.Search(args[0], args[1], args[2]);
                if (rs.status != ResultStruct.SUCCESS)
                {
                    Console.WriteLine(rs.statusMessage);
                    return 1;
                }
                foreach (string path in (string[])rs.result)
                {
                    Console.WriteLine(path + ": " + conn.GetDetails(path).result);
                }
                return 0;
            }
            if (args.Length == 1)
            {
                ResultStruct rs = conn.Load(args[0]);
                if (rs.status != ResultStruct.SUCCESS)
                {
                    Console.WriteLine(rs.statusMessage);
                    return 1;
                }
                // Load has already parsed the record's XML text on success, so its result casts to
                // XmlDocument.
                PrimeBibliography bib = new PrimeBibliography((XmlDocument)rs.result);
                string[] citations = bib.FindCitations(conn);
                // A null from FindCitations is taken as a failed search; an empty array prints
                // nothing and still exits 0.
                if (citations == null)
                {
                    Console.WriteLine("The search for citations of " + bib.GetPrimeID() + " failed.");
                    return 1;
                }
                foreach (string path in citations)
                {
                    Console.WriteLine(path);
                }
                return 0;
            }
            Console.WriteLine("Usage: Example.exe <collection> <query> <SHALLOW|DEEP>");
            Console.WriteLine("       Example.exe <path of a bibliography record>");
            return 2;
        }
    }
}
