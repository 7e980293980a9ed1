/*
 * Lists the files in the "depository/" collection whose content matches a bibliography ID and lets
 * the user inspect them. SearchCitations fills `results` and listBox1. A selection shows either
 * the path or the fetched details in textBox3, and a double-click or button3 opens the XML in an
 * XmlViewer. checkBox1 switches the list between raw paths and details, which are fetched once per
 * search and cached in `details`. Every handler indexes `results` and `details` by
 * listBox1.SelectedIndex, so the list must hold exactly one item per result, in the same order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.IO;
using System.Xml;
using MivaTia.PrimeHandle.Data;

namespace MivaTia.PrimeHandle
{
	/// <summary>
    /// Interaction logic for FindCitations.xaml
	/// </summary>
	public partial class FindCitations : Window
	{
		PrimeConnection conn;
		String user = "";
		String pass = "";
		String collection = "depository/";
		String depth = "DEEP";
		String strBiblioID = "";
		/// <summary>
		/// Hit paths in list order; listBox1 positions map straight into this array.
		/// </summary>
		string[] results;
		string[] details;
		/// <summary>
		/// Set by each successful search so the next check fetches details; cleared after that
		/// fetch so later checks reuse `details`.
		/// </summary>
		bool isnew;
	
		/// <summary>
		/// Only sets a default ID; no search runs, so the list stays empty.
		/// </summary>
		public FindCitations()
		{
			this.InitializeComponent();
			conn = new PrimeConnection(user,pass);
			strBiblioID = "b00000001";
		}
		
		public FindCitations(String strID)
		{
			this.InitializeComponent();
			conn = new PrimeConnection(user,pass);
			strBiblioID = strID;
			SearchCitations();
		}
		
		private delegate void NoArgDelegate();
		/// <summary>
		/// Invoking an empty delegate at Input priority makes the dispatcher first run pending
		/// higher-priority work such as rendering, so the progress bar repaints inside the loop.
		/// </summary>
		public static void Refresh(DependencyObject obj)
		{
			obj.Dispatcher.Invoke(DispatcherPriority.Input,
			                      new NoArgDelegate(delegate { }));
		}
		
		void SearchCitations() {
			try{
				this.Title = "Citations for "+strBiblioID;
				
				// Unchecking here can fire checkBox1_Unchecked, which refills the list from the
				// previous results; the Clear calls below discard that.
				button3.IsEnabled = false;
				checkBox1.IsEnabled = false;
				checkBox1.IsChecked = false;
				
				label3.Content = "Citations:";
				listBox1.Items.Clear();
				textBox3.Text = "";
				String queryClause = "CONTAINS('"+strBiblioID+"')";
				ResultStruct result;
				result = conn.Search(collection,queryClause,depth);
				listBox1.Items.Clear();
				String[] hits = (String[])result.result;
				List<String> paths = new List<String>();
				if(hits != null) {
					for(int i=0;i<hits.Length;i++) {
						// Drops the ID's own file: for "b00000001", a path ending in
						// "b00000001.xml" is removed and "r00000042.xml" is kept.
						if(!hits[i].Contains(strBiblioID)) paths.Add(hits[i]);
					}
				}
				results = paths.ToArray();
				
				if(results != null && results.Length > 0) {
					checkBox1.IsEnabled = true;
					isnew = true;
					label3.Content = "Citations ("+results.Length+" hits):";
					for(int i=0;i<results.Length;i++) {
						ListBoxItem item = new ListBoxItem();
						item.Content = results[i];
						listBox1.Items.Add(item);
					}
				}
				else {
					label3.Content = "Citations (0 hit):";
				}
			}
			catch(Exception e) {
				listBox1.Items.Clear();
				label3.Content = "Citations (0 hit):";
				textBox3.Text = e.Message;
			}
		}
		
		void button2_Click(object sender, RoutedEventArgs e) {
			this.Close();
		}

		void button3_Click(object sender, RoutedEventArgs e) {
			try {
				if(listBox1.SelectedIndex >= 0) {
					ViewFile(results[listBox1.SelectedIndex]);
				}
			}
			catch {}
		}

		void listBox1_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			try {
				if(listBox1.SelectedIndex >= 0) {
					ViewFile(results[listBox1.SelectedIndex]);
				}
			}
			catch {}
		}

		void listBox1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
			try {
			// After Items.Clear the index is -1. This throws, and the catch below ends the handler.
			String strPath = results[listBox1.SelectedIndex];
			if(checkBox1.IsChecked == true) {
				textBox3.Text = strPath;
			}
			else {
				textBox3.Text = (String)conn.GetDetails(strPath).result;
			}
			// A file name of 9 characters starting with "r", such as "r00000042", is treated as a
			// reaction, and the details of each reactant species are appended.
			if(System.IO.Path.GetFileNameWithoutExtension(strPath).StartsWith("r") && System.IO.Path.GetFileNameWithoutExtension(strPath).Length == 9) {
				XmlDocument xmlDoc = (XmlDocument)conn.Load(strPath).result;
				XmlNodeList xmlNodeList = Common.GetField(xmlDoc, "reactants/speciesLink/@primeID");
				foreach(XmlNode xmlNode in xmlNodeList) {
					string strName = Common.PrimeID2path(xmlNode.InnerText);
					textBox3.Text += "\n"+(String)conn.GetDetails(strName).result;
				}
			}
			if(listBox1.SelectedIndex >= 0) {
				button3.IsEnabled = true;
			}
			else {
				button3.IsEnabled = false;
			}
			}
			catch(Exception ex) {
				// A failed call for a real row is shown; index -1 ends here quietly.
				if(listBox1.SelectedIndex >= 0) {
					textBox3.Text = ex.Message;
				}
			}
		}

		void checkBox1_Checked(object sender, RoutedEventArgs e) {
			try {
				int i = listBox1.SelectedIndex;
				try {
					listBox1.Items.Clear();
					// Fetches details for each result in turn. With one result, Maximum is 0 and
					// the bar is full at once.
					if(isnew) {
						progressBar1.Visibility = Visibility.Visible;
						progressBar1.Minimum = 0;
						progressBar1.Maximum = results.Length-1;
						details = new string[results.Length];
						for(int j=0;j<results.Length;j++) {
							progressBar1.Value = j;
							Refresh(this);
							details[j] = (String)conn.GetDetails(results[j]).result;
							ListBoxItem item = new ListBoxItem();
							item.Content = details[j];
							listBox1.Items.Add(item);
						}
					}
					else {
						for(int j=0;j<results.Length;j++) {
							ListBoxItem item = new ListBoxItem();
							item.Content = details[j];
							listBox1.Items.Add(item);
						}
					}
					isnew = false;
					textBox3.Text = "";
					// Restoring the selection fires listBox1_SelectionChanged, which refills
					// textBox3.
					listBox1.SelectedIndex = i;
				}
				catch(Exception ex) {
					textBox3.Text = ex.Message;
				}
			}
			finally {
				progressBar1.Visibility = Visibility.Hidden;
			}
		}
		/// <summary>
		/// Rebuilds the path list from `results`; if no search has run, `results` is null and the
		/// swallowed exception leaves the list empty.
		/// </summary>
		void checkBox1_Unchecked(object sender, RoutedEventArgs e) {
			try {
				int i = listBox1.SelectedIndex;
				textBox3.Text = "";
				listBox1.Items.Clear();
				for(int j=0;j<results.Length;j++) {
					ListBoxItem item = new ListBoxItem();
					item.Content = results[j];
					listBox1.Items.Add(item);
				}
				listBox1.SelectedIndex = i;
			}
			catch {}
		}
		
		/// <summary>
		/// Fetches the document as a string, parses it and opens it in a new viewer; fetch or parse
		/// errors go to textBox3.
		/// </summary>
		void ViewFile(String strPath) {
			try {
				ResultStruct result = conn.GetXml(strPath);
				string strResult = (String)result.result;
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(strResult);
				XmlViewer xmlviewer = new XmlViewer(xmlDoc);
				xmlviewer.Show();
			}
			catch(Exception e) {
				textBox3.Text = e.Message;
			}
		}
	}
}
