using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DRADAVAN;
using PelnoDex;
using Xunit;

namespace PelnoDex.Tests
{
	public class WindowTests
	{
		[Fact]
		public void Start_ShowsRadioServiceAndMissingCallsign()
		{
			Fixture.ResetSettings();
			using (LogConverter_Form myForm = Fixture.Show())
			{
				Assert.Equal("HAM radio service", Fixture.Control<Label>(myForm, "L_RadioService").Text);
				Assert.Contains("Callsign is NOT Specified", Fixture.StatusText(myForm));
			}
		}
	}
}
