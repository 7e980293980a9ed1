/*
 * Lets a user search a document store through PrimeConnection and pick one hit, shown as a WPF
 * window. A constructor key can preselect a collection and lock it. InitializeWindow loads the
 * indexed field list, and the combo-box handlers narrow the fields and operators offered from that
 * list. button1_Click turns the chosen collection, field, operator and terms into a query string,
 * runs Search with a collection path and depth, and fills results. Row i of listBox1 always shows
 * results[i], and every other handler indexes results by SelectedIndex. Selecting a row shows
 * details and sets the link strings the link buttons read, while button4 loads the chosen hit into
 * ReturnPath and ReturnObject and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MivaTia.PrimeHandle.Data;
using System.Xml;
using System.Windows.Threading;
using System.Windows.Input;
using System.Diagnostics;

namespace MivaTia.PrimeHandle
{
    public partial class SearchGUI : Window
    {
        /// <summary>
        /// Created in each constructor before InitializeWindow, because that method calls
        /// GetPropertyNames on it; every search, detail, load and XML call in this window goes
        /// through this one connection.
        /// </summary>
        private PrimeConnection conn;
        /// <summary>
        /// Raw field entries from the service. collections, fields and types are split from it at
        /// the same index, so all four arrays have the same length.
        /// </summary>
        private string[] indexFields;
        /// <summary>
        /// Paths from the last successful search, in the same order as the rows added to listBox1,
        /// which is why the handlers read results[listBox1.SelectedIndex].
        /// </summary>
        private string[] results;
        /// <summary>
        /// Detail text for each entry of results, filled by checkBox1_Checked after a new search
        /// and reused each time the box is checked again.
        /// </summary>
        private string[] details;
        /// <summary>
        /// Parallel to indexFields: an entry like "species_name DBTYPE_WSTR" puts "species" here,
        /// "name" in fields and "DBTYPE_WSTR" in types.
        /// </summary>
        private string[] collections;
        private string[] fields;
        private string[] types;

        string user = "";
        string pass = "";
        /// <summary>
        /// Store path and depth passed to Search. The constructor presets them for a locked
        /// collection, and button1_Click overwrites them from comboBox1 only while that box is
        /// enabled.
        /// </summary>
        string collection = "depository/";
        string depth = "DEEP";

        /// <summary>
        /// True from a successful search until checkBox1_Checked has fetched details for every hit;
        /// it tells that handler whether the details cache must be rebuilt.
        /// </summary>
        private bool isnew;
        /// <summary>
        /// Outputs read by the caller after the window closes: the chosen hit's path and its loaded
        /// document. Both stay null when no hit was chosen.
        /// </summary>
        private string returnpath;
        private System.Xml.XmlDocument returnobject;

        /// <summary>
        /// Delegate type for the empty delegate that Refresh queues on the dispatcher.
        /// </summary>
        private delegate void NoArgDelegate();

        /// <summary>
        /// Opens with every collection selectable and the default root scope, searched DEEP.
        /// </summary>
        public SearchGUI()
        {
            conn = new PrimeConnection(user, pass);
            InitializeWindow();
        }
        /// <summary>
        /// Opens with a collection preselected and locked, chosen by a key compared in lower case;
        /// a key that matches no case behaves like the plain constructor.
        /// </summary>
        public SearchGUI(string searchFor)
        {
            conn = new PrimeConnection(user, pass);
            InitializeWindow();

            // Setting SelectedValue selects the matching string item and raises
            // comboBox1_SelectionChanged, so the field lists fit that collection. Disabling
            // comboBox1 makes button1_Click keep the collection and depth set here.
            switch (searchFor.ToLower())
            {
                case "model":
                    this.comboBox1.SelectedValue = "model";
                    this.comboBox1.IsEnabled = false;
                    this.collection = "depository/models/catalog/";
                    this.depth = "SHALLOW";
                    break;

                case "dataset":
                    this.comboBox1.SelectedValue = "dataset";
                    this.comboBox1.IsEnabled = false;
                    this.collection = "depository/datasets/catalog/";
                    this.depth = "SHALLOW";
                    break;

                case "species":
                    this.comboBox1.SelectedValue = "species";
                    this.comboBox1.IsEnabled = false;
                    this.collection = "depository/species/catalog/";
                    this.depth = "SHALLOW";
                    break;

                case "reaction":
                    this.comboBox1.SelectedValue = "reaction";
                    this.comboBox1.IsEnabled = false;
                    this.collection = "depository/reactions/catalog/";
                    this.depth = "SHALLOW";
                    break;

                // Searches reaction catalogs like "reaction", but turns button4 into "Next", which
                // makes button4_Click open a second search for the rates of the picked reaction.
                case "reactionrate":
                    this.comboBox1.SelectedValue = "reaction";
                    this.comboBox1.IsEnabled = false;
                    this.collection = "depository/reactions/catalog/";
                    this.depth = "SHALLOW";
                    this.Title = "Please search and select a reaction first, then click Next to view rates";
                    this.button4.Content = "Next";
                    break;

                // Used by that second window; button4_Click then narrows collection to one
                // reaction's data folder and sets the depth to SHALLOW.
                case "reactionrate1":
                    this.comboBox1.SelectedValue = "reactionRate";
                    this.comboBox1.IsEnabled = false;
                    this.collection = "depository/reactions/data/";
                    this.depth = "DEEP";
                    break;

                case "dataattribute":
                    this.comboBox1.SelectedValue = "dataAttribute";
                    this.comboBox1.IsEnabled = false;
                    this.collection = "depository/dataAttributes/catalog/";
                    this.depth = "SHALLOW";
                    break;

                case "experiment":
                    this.comboBox1.SelectedValue = "experiment";
                    this.comboBox1.IsEnabled = false;
                    this.collection = "depository/experiments/catalog/";
                    this.depth = "SHALLOW";
                    break;

                case "bibliography":
                    this.comboBox1.SelectedValue = "bibliography";
                    this.comboBox1.IsEnabled = false;
                    this.collection = "depository/bibliography/catalog/";
                    this.depth = "SHALLOW";
                    break;

                // Leaves every collection selectable but hides the button that returns a hit, so
                // the window can only browse and view.
                case "default":
                    this.button4.Visibility = Visibility.Hidden;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Fills the collection, operator and logic lists and reads the searchable fields from the
        /// service. Each field entry is "&lt;collection&gt;_&lt;field&gt; &lt;type&gt;", e.g.
        /// "species_name DBTYPE_WSTR". Where the call fails, the field arrays are empty and only
        /// "any field" searches are offered.
        /// </summary>
        private void InitializeWindow()
        {
            InitializeComponent();

            // Items are added in this order. Index 0, "all collections", is selected at the end of
            // this method and searches the whole store.
            string[] collectionNames = { "all collections", "bibliography", "dataAttribute", "element", "experiment", "model", "dataset", "optimizationVariable", "reaction", "species", "target", "instrumentalModel", "surrogateModel", "reactionRate", "thermodynamicData", "transportData" };
            foreach (string name in collectionNames)
            {
                this.comboBox1.Items.Add(name);
            }
            this.comboBox3.Items.Add("contains");
            this.comboBox3.Items.Add("freetext");
            this.comboBox3.SelectedIndex = 0;
            this.comboBox6.Items.Add("contains");
            this.comboBox6.Items.Add("freetext");
            this.comboBox6.SelectedIndex = 0;
            // The blank first entry means no second clause; button1_Click only reads this box when
            // its index is above 0.
            this.comboBox4.Items.Add("");
            this.comboBox4.Items.Add("and");
            this.comboBox4.Items.Add("or");

            indexFields = new string[0];
            try
            {
                ResultStruct rs = conn.GetPropertyNames();
                if (rs.status == ResultStruct.SUCCESS && rs.result != null) indexFields = (string[])rs.result;
            }
            catch
            {
            }
            collections = new string[indexFields.Length];
            fields = new string[indexFields.Length];
            types = new string[indexFields.Length];
            for (int i = 0; i < indexFields.Length; i++)
            {
                // Worked example: "species_name DBTYPE_WSTR" splits on spaces into two parts. The
                // first '_' sits at index 7 of "species_name", giving collection "species" and
                // field "name", and the last part gives the type. Only the first '_' splits, so
                // any later one stays in the field name.
                string[] parts = indexFields[i].Split(' ');
                int split = parts[0].IndexOf('_');
                collections[i] = parts[0].Substring(0, split);
                fields[i] = parts[0].Substring(split + 1);
                types[i] = parts[parts.Length - 1];
            }

            // Set only after the arrays are filled, because these assignments raise
            // comboBox1_SelectionChanged, which reads them, and comboBox4_SelectionChanged, which
            // disables the second-clause controls.
            this.comboBox1.SelectedIndex = 0;
            this.comboBox4.SelectedIndex = 0;
        }

        /// <summary>
        /// Null unless button4_Click set it just before closing.
        /// </summary>
        public string ReturnPath
        {
            get { return this.returnpath; }
        }

        public System.Xml.XmlDocument ReturnObject
        {
            get { return this.returnobject; }
        }

        /// <summary>
        /// Blocks until the dispatcher runs the empty delegate at Input priority. Work queued at
        /// higher priority, such as rendering, runs first, so text set just before a long call on
        /// the UI thread is drawn before that call starts.
        /// </summary>
        public static void Refresh(DependencyObject obj)
        {
            obj.Dispatcher.Invoke(DispatcherPriority.Input,
                   new NoArgDelegate(delegate { }));
        }

        /// <summary>
        /// Runs one search on the UI thread: it resets the result area, builds the query, calls
        /// Search with collection and depth, and lists the returned paths. It is also called by the
        /// Return key handlers and by button4_Click on a child window.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.button5.Visibility = Visibility.Hidden;
                this.button6.Visibility = Visibility.Hidden;
                this.button7.Visibility = Visibility.Hidden;
                this.comboBox7.Visibility = Visibility.Hidden;
                this.border1.Visibility = Visibility.Hidden;
                // The search button stays off until a term, field or operator changes. The view
                // and select buttons stay off until a row is selected.
                this.button1.IsEnabled = false;
                this.button3.IsEnabled = false;
                this.button4.IsEnabled = false;
                this.checkBox1.IsEnabled = false;
                // Unchecking here raises checkBox1_Unchecked, which refills the list from the old
                // results. The Clear just below runs after that and empties the list again.
                this.checkBox1.IsChecked = false;
                this.label3.Content = "Search results:";
                this.listBox1.Items.Clear();
                this.textBox3.Text = "";

                //construct the query
                string query_string = "CONTAINS('" + this.textBox1.Text + "')";

                // SelectionBoxItem is the text shown in each box. strCollection also becomes the
                // column prefix in field queries, even while comboBox1 is locked.
                string strCollection = this.comboBox1.SelectionBoxItem.ToString();
                string strField = this.comboBox2.SelectionBoxItem.ToString();
                string strOption = this.comboBox3.SelectionBoxItem.ToString();
                string strLogic = "";
                string strLinkField;
                string strLinkTerm;
                string strLinkOption;

                if (this.comboBox4.SelectedIndex > 0) strLogic = this.comboBox4.SelectionBoxItem.ToString();

                // A locked comboBox1 keeps the path and depth set by the constructor or by
                // button4_Click. Otherwise they follow the chosen collection: catalog folders are
                // searched SHALLOW, data folders and the root DEEP.
                if (this.comboBox1.IsEnabled)
                {
                    switch (strCollection.ToLower())
                    {
                        case "all collections":
                            // full text search -- under root node "depository"
                            this.collection = "depository/";
                            this.depth = "DEEP";

                            break;

                        case "bibliography":
                            this.collection = "depository/bibliography/catalog/";
                            this.depth = "SHALLOW";

                            break;

                        case "dataattribute":
                            this.collection = "depository/dataAttributes/catalog/";
                            this.depth = "SHALLOW";

                            break;

                        case "element":
                            this.collection = "depository/elements/catalog/";
                            this.depth = "SHALLOW";

                            break;

                        case "experiment":
                            this.collection = "depository/experiments/catalog/";
                            this.depth = "SHALLOW";

                            break;

                        case "model":
                            this.collection = "depository/models/catalog/";
                            this.depth = "SHALLOW";

                            break;

                        case "dataset":
                            this.collection = "depository/datasets/catalog/";
                            this.depth = "SHALLOW";

                            break;

                        case "optimizationvariable":
                            this.collection = "depository/optimizationVariables/catalog/";
                            this.depth = "SHALLOW";

                            break;

                        case "reaction":
                            this.collection = "depository/reactions/catalog/";
                            this.depth = "SHALLOW";

                            break;

                        case "species":
                            this.collection = "depository/species/catalog/";
                            this.depth = "SHALLOW";

                            break;

                        case "target":
                            this.collection = "depository/targets/catalog/";
                            this.depth = "SHALLOW";

                            break;
                        case "instrumentalmodel":
                            this.collection = "depository/dataAttributes/instrumentalModels/catalog/";
                            this.depth = "SHALLOW";

                            break;
                        case "surrogatemodel":
                            this.collection = "depository/datasets/data/";
                            this.depth = "DEEP";

                            break;
                        case "reactionrate":
                            this.collection = "depository/reactions/data/";
                            this.depth = "DEEP";

                            break;
                        // Both names share one data folder, so their searches differ only in the
                        // collection prefix used in field queries.
                        case "thermodynamicdata":
                        case "transportdata":
                            this.collection = "depository/species/data/";
                            this.depth = "DEEP";
                            break;
                        default:
                            break;
                    }
                }

                // update the query -- list out all collection options above
                string strTerm = this.textBox1.Text;
                // For "contains" all double quotes are stripped, and a term with a space is
                // wrapped in one pair of quotes so it is matched as a phrase. For example, ab "c d
                // becomes "ab c d" with the quotes around it. Relational operators skip this step.
                if (strOption == "contains")
                {
                    // search string
                    strTerm = strTerm.Replace("\"", "");
                    if (strTerm.Contains(" "))
                    {
                        strTerm = "\"" + strTerm + "\"";
                    }
                }
                // A ' in the term is doubled, so the term stays one quoted string in the query.
                strTerm = strTerm.Replace("'", "''");

                // Worked examples: any field with freetext and term x gives FREETEXT('x').
                // Collection species, field name, contains and term ab c give
                // CONTAINS(species_name, '"ab c"'). A relational operator such as > with term 3
                // gives species_<field>>3, with no quotes or spaces added.
                switch (strField.ToLower())
                {
                    case "any field":
                        query_string = strOption.ToUpper() + "('" + strTerm + "')";
                        break;

                    default:
                        switch (strOption)
                        {
                            case "contains":
                                // db filter: CONTAINS(@title,'Rana and ribeiroi');
                                query_string = strOption.ToUpper() + "(" + strCollection + "_" + strField + ", '" + strTerm + "')";
                                break;

                            case "freetext":
                                query_string = strOption.ToUpper() + "(" + strCollection + "_" + strField + ", '" + strTerm + "')";
                                break;

                            default:
                                query_string = strCollection + "_" + strField + strOption + strTerm;
                                break;
                        }
                        break;
                }

                // A second clause joined by AND or OR follows the same rules and uses the same
                // collection prefix. For example, any field in both clauses with terms a and b
                // gives CONTAINS('a') OR FREETEXT('b').
                if (strLogic != "")
                {
                    strLinkField = this.comboBox5.SelectionBoxItem.ToString();
                    strLinkOption = this.comboBox6.SelectionBoxItem.ToString();
                    strLinkTerm = this.textBox2.Text;

                    // update the query -- list out all collection options above
                    if (strLinkOption == "contains")
                    {
                        // search string
                        strLinkTerm = strLinkTerm.Replace("\"", "");
                        if (strLinkTerm.Contains(" "))
                        {
                            strLinkTerm = "\"" + strLinkTerm + "\"";
                        }
                    }
                    strLinkTerm = strLinkTerm.Replace("'", "''");

                    switch (strLinkField.ToLower())
                    {
                        case "any field":
                            query_string += " " + strLogic.ToUpper() + " " + strLinkOption.ToUpper() + "('" + strLinkTerm + "')";
                            break;

                        default:
                            switch (strLinkOption)
                            {
                                case "contains":
                                    // db filter: CONTAINS(@title,'Rana and ribeiroi');
                                    query_string += " " + strLogic.ToUpper() + " " + strLinkOption.ToUpper() + "(" + strCollection + "_" + strLinkField + ", '" + strLinkTerm + "')";
                                    break;

                                case "freetext":
                                    query_string += " " + strLogic.ToUpper() + " " + strLinkOption.ToUpper() + "(" + strCollection + "_" + strLinkField + ", '" + strLinkTerm + "')";
                                    break;

                                default:
                                    query_string += " " + strLogic.ToUpper() + " " + strCollection + "_" + strLinkField + strLinkOption + strLinkTerm;
                                    break;
                            }
                            break;
                    }
                }



                // Refresh lets the placeholder row appear before the blocking Search call; the row
                // is removed as soon as the call returns.
                this.listBox1.Items.Add("Searching. Please wait...");
                Refresh(this);
                // Search receives the scope path, the query and the depth. Its result carries a
                // status, a message and, on success, a string array of paths.
                ResultStruct out_rs = conn.Search(this.collection, query_string, this.depth);
                this.listBox1.Items.Clear();
                // Any status other than SUCCESS shows the service message and zero hits.
                if (out_rs.status == ResultStruct.SUCCESS)
                {
                    // results is replaced only on success, and the rows are added in its order.
                    results = (string[])out_rs.result;

                    if (results != null)
                    {
                        this.checkBox1.IsEnabled = true;
                        // Marks the details cache as stale for the new hits.
                        isnew = true;
                        // Example: 12 paths give the label "Search results (12 hits):".
                        this.label3.Content = "Search results (" + results.Length.ToString() + " hits):";
                        for (int i = 0; i < results.Length; i++)
                        {
                            ListBoxItem lb = new ListBoxItem();
                            lb.Content = results[i];
                            this.listBox1.Items.Add(lb);
                        }
                    }
                    else
                    {
                        this.label3.Content = "Search results (0 hit):";
                    }

                }
                else
                {
                    this.label3.Content = "Search results (0 hit):";
                    this.textBox3.Text = out_rs.statusMessage;
                }
            }
            catch (Exception ex)
            {
                // An exception while building or running the query ends here, showing its message
                // in the detail box.
                this.listBox1.Items.Clear();
                this.label3.Content = "Search results (0 hit):";
                this.textBox3.Text = ex.Message;
            }
        }

        /// <summary>
        /// Closes without choosing a hit.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the selected hit's XML in a viewer; with no row selected, nothing happens.
        /// </summary>
        private void button3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (listBox1.SelectedIndex >= 0)
                {
                    this.ViewFile(this.results[listBox1.SelectedIndex]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Double-clicking a row does the same as button3.
        /// </summary>
        private void listBox1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (listBox1.SelectedIndex >= 0)
                {
                    this.ViewFile(this.results[listBox1.SelectedIndex]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Chooses the selected hit. In "Next" mode it first opens a second, modal search for the
        /// rates of the selected reaction and returns that window's pick instead.
        /// </summary>
        private void button4_Click(object sender, RoutedEventArgs e)
        {
            if (this.button4.Content.ToString().ToLower() == "next")
            {
                SearchGUI sgui = new SearchGUI();
                // The selected hit is loaded to read its prime ID, which names the folder holding
                // its rates and also serves as the search term.
                System.Xml.XmlDocument selectedData = (System.Xml.XmlDocument)conn.Load(this.results[listBox1.SelectedIndex]).result;
                string primeID = Data.Common.GetPrimeID(selectedData);

                // should be modified if search options are expanded to other collections
                switch (this.comboBox1.SelectedValue.ToString().ToLower())
                {
                    case "reaction":
                        sgui = new SearchGUI("reactionrate1");
                        sgui.collection = "depository/reactions/data/" + primeID + "/";
                        sgui.depth = "SHALLOW";
                        sgui.Title = "Search reaction rates for reaction " + (string)conn.GetDetails(this.results[listBox1.SelectedIndex]).result;
                        sgui.textBox1.Text = primeID;
                        break;

                    default:
                        break;
                }

                // run search and show picker
                sgui.button1_Click(sender, e);            
                sgui.textBox1.Text = "";
                sgui.ShowDialog();

                // Only a loaded document with a root element counts as a pick; otherwise this
                // window stays open for another choice.
                if (sgui.ReturnObject != null && sgui.ReturnObject.DocumentElement != null)
                {
                    this.returnpath = sgui.ReturnPath;
                    this.returnobject = sgui.ReturnObject;
                    this.Close();
                }
            }
            else
            {
                // Returns the selected path and its loaded document, then closes so the caller can
                // read them.
                this.returnpath = this.results[listBox1.SelectedIndex];
                this.returnobject = (System.Xml.XmlDocument)conn.Load(this.returnpath).result;
                this.Close();
            }
        }

        /// <summary>
        /// Starts an external browser process with the link held in strDOI. An empty string does
        /// nothing, and any exception is swallowed.
        /// </summary>
        private void button5_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (strDOI != "")
                {
                    ProcessStartInfo sInfo = new ProcessStartInfo("IExplore.exe", strDOI);
                    Process.Start(sInfo);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the second species lookup link, held in strChemSpider, in the same way.
        /// </summary>
        private void button7_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (strChemSpider != "")
                {
                    ProcessStartInfo sInfo = new ProcessStartInfo("IExplore.exe", strChemSpider);
                        Process.Start(sInfo);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens a non-modal citation window for the bibliography entry whose prime ID
        /// listBox1_SelectionChanged stored.
        /// </summary>
        private void button6_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (strBiblioID != "")
                {
                    FindCitations fc = new FindCitations(strBiblioID);
                    fc.Show();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Any edit to the term turns search back on after button1_Click switched it off.
        /// </summary>
        private void textBox1_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.button1.IsEnabled = true;
        }

        private void textBox2_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.button1.IsEnabled = true;
        }

        /// <summary>
        /// Return runs the search as if button1 were clicked.
        /// </summary>
        private void textBox1_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                button1_Click(sender, e);
            }
        }

        private void textBox2_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                button1_Click(sender, e);
            }
        }

        /// <summary>
        /// Link targets set by the selection and comboBox7 handlers and read by the link buttons;
        /// while empty, the matching button does nothing.
        /// </summary>
        string strDOI = "";
        string strBiblioID = "";
        string strChemSpider = "";

        /// <summary>
        /// Shows a summary of the selected hit and the link buttons that fit its kind. Clearing the
        /// list also raises this with index -1; indexing results then throws, the catch ends the
        /// handler, and the buttons stay as they were last set.
        /// </summary>
        private void listBox1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // All link controls start hidden and button5's label is reset, so only the branch
                // for the selected kind shows its own controls.
                this.button5.Visibility = Visibility.Hidden;
                this.button5.Content = "Link";
                this.button6.Visibility = Visibility.Hidden;
                this.comboBox7.Visibility = Visibility.Hidden;
                this.button7.Visibility = Visibility.Hidden;
                this.border1.Visibility = Visibility.Hidden;

                string tempPath = results[this.listBox1.SelectedIndex];
                // The box shows whichever text the list does not: the path when the list shows
                // details, and the details when it shows paths.
                if (this.checkBox1.IsChecked == true)
                {
                    textBox3.Text = tempPath;
                }
                else
                {
                    textBox3.Text = (string)conn.GetDetails(results[listBox1.SelectedIndex]).result;
                }

                string filename = System.IO.Path.GetFileNameWithoutExtension(tempPath);
                // The kind is read from the file name: nine characters starting with r, b or s.
                // Any other name shows only the summary text.
                if (filename.StartsWith("r") && filename.Length == 9)
                {
                    // if reaction rate -- show the detail of species involved
                    System.Xml.XmlDocument data = (System.Xml.XmlDocument)conn.Load(tempPath).result;
                    System.Xml.XmlNodeList speciesNodes = Data.Common.GetField(data, "reactants/speciesLink/@primeID");
                    foreach (System.Xml.XmlNode aNode in speciesNodes)
                    {
                        string spPath = Data.Common.PrimeID2path(aNode.InnerText);
                        this.textBox3.Text += "\n" + (string)conn.GetDetails(spPath).result;
                    }
                }
                else if (filename.StartsWith("b") && filename.Length == 9)
                {
                    // get the link for the paper
                    System.Xml.XmlDocument data = (System.Xml.XmlDocument)conn.Load(tempPath).result;
                    // A DOI is preferred and turned into a resolver address; without one, a URL
                    // element is used, and with neither, button5 stays hidden. button6 is shown
                    // for every such entry.
                    System.Xml.XmlNode doiNode = Data.Common.SelectSingleNode(data.DocumentElement, "DOI");
                    this.button6.Visibility = Visibility.Visible;
                    this.strBiblioID = Data.Common.GetPrimeID(data);

                    this.strDOI = "";
                    if (doiNode != null)
                    {
                        this.strDOI = "dx.doi.org/" + doiNode.InnerText.Trim();
                        this.button5.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        System.Xml.XmlNode urlNode = Data.Common.SelectSingleNode(data.DocumentElement, "URL");
                        if (urlNode != null)
                        {
                            this.strDOI = urlNode.InnerText.Trim();
                            this.button5.Visibility = Visibility.Visible;
                        }
                    }
                }
                else if (filename.StartsWith("s") && filename.Length == 9)
                {
                    // These entries show both lookup buttons and comboBox7, whose choice decides
                    // which identifier the links are built from.
                    System.Xml.XmlDocument data = (System.Xml.XmlDocument)conn.Load(tempPath).result;
                    Data.PrimeSpecies sp = new PrimeSpecies(data);

                    this.button5.Visibility = Visibility.Visible;
                    this.button5.Content = "NIST WebBook";
                    this.comboBox7.Visibility = Visibility.Visible;
                    this.button7.Visibility = Visibility.Visible;
                    this.border1.Visibility = Visibility.Visible;
                    // The current identifier kind takes the first value of that kind, escaped with
                    // Uri.EscapeDataString, for both links; for example, a value "a b" becomes
                    // "a%20b". An entry with no such value leaves both strings empty.
                    string linkType = comboBox7.SelectionBoxItem.ToString();

                    this.strDOI = "";
                    this.strChemSpider = "";
                    switch (linkType)
                    {
                        case "CASRegistryNumber":
                            string[] casNo = sp.GetCASRegistryNumber();
                            if (casNo.Length > 0)
                            {
                                this.strDOI = "http://webbook.nist.gov/cgi/cbook.cgi?ID=" + Uri.EscapeDataString(casNo[0]);
                                this.strChemSpider = "http://www.chemspider.com/Search.aspx?q=" + Uri.EscapeDataString(casNo[0]);
                            }
                            break;
                        case "InChI":
                            string[] InChI = sp.GetInChI();
                            if (InChI.Length > 0)
                            {
                                this.strDOI = "http://webbook.nist.gov/cgi/cbook.cgi?InChI=" + Uri.EscapeDataString(InChI[0]);
                                this.strChemSpider = "http://www.chemspider.com/Search.aspx?q=" + Uri.EscapeDataString(InChI[0]);
                            }
                            break;
                        case "Name":
                            string[] names = sp.GetOtherName();
                            if (names.Length > 0)
                            {
                                this.strDOI = "http://webbook.nist.gov/cgi/cbook.cgi?Name=" + Uri.EscapeDataString(names[0]);
                                this.strChemSpider = "http://www.chemspider.com/Search.aspx?q=" + Uri.EscapeDataString(names[0]);
                            }
                            break;
                        case "Formula":
                            string[] formula = sp.GetFormula();
                            if (formula.Length > 0)
                            {
                                this.strDOI = "http://webbook.nist.gov/cgi/cbook.cgi?Formula=" + Uri.EscapeDataString(formula[0]);
                                this.strChemSpider = "http://www.chemspider.com/Search.aspx?q=" + Uri.EscapeDataString(formula[0]);
                            }
                            break;
                        default:
                            break;
                    }
                }

                // The view and select buttons follow whether a row is selected.
                if (this.listBox1.SelectedIndex >= 0)
                {
                    this.button3.IsEnabled = true;
                    this.button4.IsEnabled = true;
                }
                else
                {
                    this.button3.IsEnabled = false;
                    this.button4.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                // A failed call for a real row is shown; index -1 ends here quietly.
                if (this.listBox1.SelectedIndex >= 0)
                {
                    this.textBox3.Text = ex.Message;
                }
            }
        }

        /// <summary>
        /// Rebuilds both species links when the identifier kind changes, using the same mapping as
        /// listBox1_SelectionChanged. Rows of other kinds are left alone, and with no row selected
        /// the indexing throws and the catch stays quiet.
        /// </summary>
        private void comboBox7_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                string tempPath = results[this.listBox1.SelectedIndex];
                string filename = System.IO.Path.GetFileNameWithoutExtension(tempPath);
                if (filename.StartsWith("s") && filename.Length == 9)
                {
                    System.Xml.XmlDocument data = (System.Xml.XmlDocument)conn.Load(tempPath).result;
                    Data.PrimeSpecies sp = new PrimeSpecies(data);

                    ComboBoxItem cbi = (ComboBoxItem)this.comboBox7.SelectedItem;
                    string linkType = cbi.Content.ToString();
                    this.strDOI = "";
                    this.strChemSpider = "";
                    switch (linkType)
                    {
                        case "CASRegistryNumber":
                            string[] casNo = sp.GetCASRegistryNumber();
                            if (casNo.Length > 0)
                            {
                                this.strDOI = "http://webbook.nist.gov/cgi/cbook.cgi?ID=" + Uri.EscapeDataString(casNo[0]);
                                this.strChemSpider = "http://www.chemspider.com/Search.aspx?q=" + Uri.EscapeDataString(casNo[0]);
                            }
                            break;
                        case "InChI":
                            string[] InChI = sp.GetInChI();
                            if (InChI.Length > 0)
                            {
                                this.strDOI = "http://webbook.nist.gov/cgi/cbook.cgi?InChI=" + Uri.EscapeDataString(InChI[0]);
                                this.strChemSpider = "http://www.chemspider.com/Search.aspx?q=" + Uri.EscapeDataString(InChI[0]);
                            }
                            break;
                        case "Name":
                            string[] names = sp.GetOtherName();
                            if (names.Length > 0)
                            {
                                this.strDOI = "http://webbook.nist.gov/cgi/cbook.cgi?Name=" + Uri.EscapeDataString(names[0]);
                                this.strChemSpider = "http://www.chemspider.com/Search.aspx?q=" + Uri.EscapeDataString(names[0]);
                            }
                            break;
                        case "Formula":
                            string[] formula = sp.GetFormula();
                            if (formula.Length > 0)
                            {
                                this.strDOI = "http://webbook.nist.gov/cgi/cbook.cgi?Formula=" + Uri.EscapeDataString(formula[0]);
                                this.strChemSpider = "http://www.chemspider.com/Search.aspx?q=" + Uri.EscapeDataString(formula[0]);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.listBox1.SelectedIndex >= 0)
                {
                    this.textBox3.Text = ex.Message;
                }
            }
        }

        /// <summary>
        /// Refills both field lists with "any field" first, followed by every field indexed for the
        /// chosen collection. collections, fields and types are parallel arrays walked over
        /// indexFields.Length entries.
        /// </summary>
        private void comboBox1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                this.button1.IsEnabled = true;
                this.comboBox2.Items.Clear();
                this.comboBox2.Items.Add("any field");
                this.comboBox2.SelectedIndex = 0;
                this.comboBox5.Items.Clear();
                this.comboBox5.Items.Add("any field");
                this.comboBox5.SelectedIndex = 0;
                // With "all collections" selected no entry matches, so only "any field" is
                // offered. Clearing comboBox2 and comboBox5 raises their handlers while nothing is
                // selected, and again once "any field" is selected.
                for (int i = 0; i < indexFields.Length; i++)
                {
                    if (comboBox1.SelectedItem.ToString() == collections[i])
                    {
                        this.comboBox2.Items.Add(fields[i]);
                        this.comboBox5.Items.Add(fields[i]);
                    }
                }
            }
            catch
            {
            }
        }

        private void comboBox2_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                this.button1.IsEnabled = true;
                // "any field" matches no indexed field below and keeps these operators.
                this.comboBox3.Items.Clear();
                this.comboBox3.Items.Add("contains");
                this.comboBox3.Items.Add("freetext");
                this.comboBox3.SelectedIndex = 0;
                // update relational operation list based on selected field
                for (int i = 0; i < indexFields.Length; i++)
                {
                    // Matching both collection and field finds the field's type: DBTYPE_I4 offers
                    // <, = and >, and any other type offers only contains. If an entry repeats,
                    // the last match wins. While nothing is selected during a refill the
                    // comparison can throw, and the catch ends the handler.
                    if (comboBox1.SelectedItem.ToString() == collections[i] && comboBox2.SelectedItem.ToString() == fields[i])
                    {
                        switch (types[i])
                        {
                            case "DBTYPE_I4": // integer
                                this.comboBox3.Items.Clear();
                                this.comboBox3.Items.Add("<");
                                this.comboBox3.Items.Add("=");
                                this.comboBox3.Items.Add(">");
                                this.comboBox3.SelectedIndex = 0;
                                break;
                            default:
                                this.comboBox3.Items.Clear();
                                this.comboBox3.Items.Add("contains");
                                this.comboBox3.SelectedIndex = 0;
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void comboBox3_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                this.button1.IsEnabled = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Index 0 is the blank entry, so the second field, operator and term stay disabled until
        /// AND or OR is chosen.
        /// </summary>
        private void comboBox4_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                this.button1.IsEnabled = true;
                if (this.comboBox4.SelectedIndex <= 0)
                {
                    this.comboBox5.IsEnabled = false;
                    this.comboBox6.IsEnabled = false;
                    this.textBox2.IsEnabled = false;
                }
                else
                {
                    this.comboBox5.IsEnabled = true;
                    this.comboBox6.IsEnabled = true;
                    this.textBox2.IsEnabled = true;
                }
            }
            catch
            {
            }
        }

        private void comboBox5_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                this.button1.IsEnabled = true;
                // "any field" matches no indexed field below and keeps these operators.
                this.comboBox6.Items.Clear();
                this.comboBox6.Items.Add("contains");
                this.comboBox6.Items.Add("freetext");
                this.comboBox6.SelectedIndex = 0;
                // update relational operation list based on selected field
                for (int i = 0; i < indexFields.Length; i++)
                {
                    // Same type-to-operator mapping as comboBox2_SelectionChanged, applied to the
                    // second clause.
                    if (comboBox1.SelectedItem.ToString() == collections[i] && comboBox5.SelectedItem.ToString() == fields[i])
                    {
                        switch (types[i])
                        {
                            case "DBTYPE_I4": // integer
                                this.comboBox6.Items.Clear();
                                this.comboBox6.Items.Add("<");
                                this.comboBox6.Items.Add("=");
                                this.comboBox6.Items.Add(">");
                                this.comboBox6.SelectedIndex = 0;
                                break;
                            default:
                                this.comboBox6.Items.Clear();
                                this.comboBox6.Items.Add("contains");
                                this.comboBox6.SelectedIndex = 0;
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void comboBox6_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                this.button1.IsEnabled = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Swaps the list to detail text. After a new search the details are fetched one hit at a
        /// time behind a progress bar, and later checks reuse the cache. Restoring the prior
        /// selection raises listBox1_SelectionChanged, which fills the detail box with the path.
        /// </summary>
        private void checkBox1_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                int index = listBox1.SelectedIndex;
                listBox1.Items.Clear();
                if (isnew)
                {
                    this.progressBar1.Visibility = Visibility.Visible;
                    this.progressBar1.Minimum = 0;
                    // Maximum is the last index, so for 3 hits the bar takes the values 0, 1 and
                    // 2. Refresh in each step lets the bar and the new rows draw during the fetch
                    // loop.
                    this.progressBar1.Maximum = results.Length - 1;
                    details = new string[results.Length];
                    for (int i = 0; i < results.Length; i++)
                    {
                        progressBar1.Value = i;
                        Refresh(this);
                        details[i] = (string)conn.GetDetails(results[i]).result;
                        ListBoxItem lb = new ListBoxItem();
                        lb.Content = details[i];
                        this.listBox1.Items.Add(lb);
                    }
                }
                else
                {
                    for (int i = 0; i < results.Length; i++)
                    {
                        ListBoxItem lb = new ListBoxItem();
                        lb.Content = details[i];
                        this.listBox1.Items.Add(lb);
                    }
                }
                // Reached only after every detail was fetched; an exception skips this line, so
                // the next check fetches again.
                isnew = false;
                textBox3.Text = "";
                listBox1.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                this.textBox3.Text = ex.Message;
            }
            finally
            {
                // The bar is hidden whether or not the loop finished.
                this.progressBar1.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Puts the paths back into the list in results order and restores the prior selection; any
        /// exception is ignored.
        /// </summary>
        private void checkBox1_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                int index = listBox1.SelectedIndex;
                textBox3.Text = "";
                listBox1.Items.Clear();
                for (int i = 0; i < results.Length; i++)
                {
                    ListBoxItem lb = new ListBoxItem();
                    lb.Content = results[i];
                    this.listBox1.Items.Add(lb);
                }
                listBox1.SelectedIndex = index;
            }
            catch { }
        }

        /// <summary>
        /// Fetches the raw XML text, parses it and shows it in a non-modal viewer. Fetch or parse
        /// failures show their message in textBox3, and no window opens.
        /// </summary>
        private void ViewFile(string strPath)
        {
            try
            {
                // GetXml returns the document as text, and LoadXml parses it, so malformed text
                // fails before any viewer is created.
                ResultStruct result = conn.GetXml(strPath);
                string strResult = (string)result.result;
                System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                xd.LoadXml(strResult);
                XmlViewer xv = new XmlViewer(xd);
                xv.Show();
            }
            catch (Exception ex)
            {
                this.textBox3.Text = ex.Message;
            }
        }
    }
}
