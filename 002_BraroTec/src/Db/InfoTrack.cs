/*
 * Shows a single summary line for the current mark, read from the mark's view model. Show and the
 * UpdateSummary command both refresh it. Save always reports success, and any other command
 * returns false.
 */
using LanraVia;
using LanraVia.Db;
using LanraVia.Localization;
using Xamarin.Forms;
using System.Threading.Tasks;
using BraroTec.Helper;

namespace BraroTec.Db
{
	public class InfoTrack : StackLayout, ITabbedPageControl
	{
	
		Label lblSummary;
	
		public IMarkEx Markex { get; set; }

		public InfoTrack()
		{
			lblSummary = new Label() { Style = Styles.QvmTextLabelStyleAccent, Text="-" };
			Children.Add(lblSummary);
		}

		public void InitView()
		{
		}
		public void Show()
		{
			var sum = Markex.Viewmodel.GetSummary(Markex.Mark);
			// A null summary keeps the previous text, which is "-" until a summary has been shown.
			if (sum != null)
				lblSummary.Text = sum;
		}
		public async Task<bool> Save()
		{
			return true;
		}

		public async Task<bool> DoCommand(eTabbedPageCommand cmd)
		{
			switch (cmd)
			{
				case eTabbedPageCommand.UpdateSummary:
					Show();
					return true;
			}
			return false;
		}

		public void Help()
		{
		}
	}
}
