// Stand-in for the depository's SOAP web service: the four web methods that the library calls,
// done on the record files of a folder. Paths are relative to that folder and '/'-separated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using MivaTia.PrimeHandle;
using MivaTia.PrimeHandle.Data;

namespace DepositoryStub
{
    public class Depository
    {
        /// <summary>
        /// The wrapper whose summary GetDetails gives, by the folder a record lies in; the first
        /// folder that the path contains wins.
        /// </summary>
        static KeyValuePair<string, Func<XmlDocument, object>>[] wrappers =
        {
            Wrapper("species/catalog/", d => new PrimeSpecies(d)),
            Wrapper("species/data/", d => new PrimeThermoPoly(d)),
            Wrapper("reactions/catalog/", d => new PrimeReaction(d)),
            Wrapper("reactions/data/", d => new PrimeReactionRate(d)),
            Wrapper("bibliography/", d => new PrimeBibliography(d)),
            Wrapper("elements/", d => new PrimeElement(d)),
            Wrapper("models/", d => new PrimeModel(d)),
            Wrapper("datasets/catalog/", d => new PrimeDataset(d)),
            Wrapper("datasets/data/", d => new PrimeSurrogateModel(d)),
            Wrapper("dataAttributes/", d => new PrimeDataAttribute(d)),
        };

        string root;

        public Depository(string folder)
        {
            root = Path.GetFullPath(folder);
        }

        /// <summary>
        /// The records directly in the collection folder (SHALLOW) or anywhere below it (DEEP)
        /// that match the query.
        /// </summary>
        public ResultStruct Search(string collection, string query, string depth)
        {
            string folder = Path.Combine(root, collection);
            if (!Directory.Exists(folder)) return Failure(404, "Collection not found: " + collection, collection);
            Query parsed;
            try
            {
                parsed = new Query(query);
            }
            catch (FormatException e)
            {
                return Failure(400, "Query can't be read: " + e.Message, collection);
            }
            SearchOption option = depth == "DEEP" ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            string[] files = Directory.GetFiles(folder, "*.xml", option);
            Array.Sort(files, StringComparer.Ordinal);
            List<string> hits = new List<string>();
            foreach (string file in files)
            {
                XmlDocument record = new XmlDocument();
                record.Load(file);
                if (parsed.Matches(record)) hits.Add(file.Substring(root.Length + 1).Replace('\\', '/'));
            }
            return Success(hits.ToArray());
        }

        /// <summary>
        /// The record's one-line summary from the wrapper that fits its folder, else its
        /// preferred key.
        /// </summary>
        public ResultStruct GetDetails(string path)
        {
            string file = Path.Combine(root, path);
            if (!File.Exists(file)) return Failure(404, "Record not found: " + path, path);
            XmlDocument record = new XmlDocument();
            record.Load(file);
            foreach (KeyValuePair<string, Func<XmlDocument, object>> wrapper in wrappers)
            {
                if (path.Contains(wrapper.Key)) return Success(wrapper.Value(record).ToString());
            }
            return Success(Common.GetPreferredKey(record));
        }

        public ResultStruct GetXml(string path)
        {
            string file = Path.Combine(root, path);
            if (!File.Exists(file)) return Failure(404, "Record not found: " + path, path);
            return Success(File.ReadAllText(file));
        }

        /// <summary>
        /// The searchable columns, "&lt;collection&gt;_&lt;field&gt; &lt;type&gt;", one a line in
        /// propertyNames.txt beside the records; lines starting with '#' are comments.
        /// </summary>
        public ResultStruct GetPropertyNames()
        {
            List<string> names = new List<string>();
            foreach (string line in File.ReadAllLines(Path.Combine(root, "propertyNames.txt")))
            {
                if (line.Trim() != "" && !line.StartsWith("#")) names.Add(line.Trim());
            }
            return Success(names.ToArray());
        }

        static KeyValuePair<string, Func<XmlDocument, object>> Wrapper(string folder, Func<XmlDocument, object> wrap)
        {
            return new KeyValuePair<string, Func<XmlDocument, object>>(folder, wrap);
        }

        static ResultStruct Success(object result)
        {
            ResultStruct rs = new ResultStruct();
            rs.status = ResultStruct.SUCCESS;
            rs.statusCode = 200;
            rs.statusMessage = "OK";
            rs.result = result;
            return rs;
        }

        static ResultStruct Failure(int statusCode, string statusMessage, string path)
        {
            ResultStruct rs = new ResultStruct();
            rs.status = 0;
            rs.statusCode = statusCode;
            rs.statusMessage = statusMessage;
            rs.result = path;
            return rs;
        }
    }
}
