using System.IO;
using System.Windows;
using System.Xml;

namespace MivaTia.PrimeHandle
{
	/// <summary>
	/// Interaction logic for XmlViewer.xaml: shows a document as indented XML, read-only.
	/// </summary>
	public partial class XmlViewer : Window
	{
		public XmlViewer(XmlDocument xmlDoc)
		{
			this.InitializeComponent();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			StringWriter sw = new StringWriter();
			using (XmlWriter xw = XmlWriter.Create(sw, settings))
			{
				xmlDoc.Save(xw);
			}
			textBox1.Text = sw.ToString();
		}
	}
}
