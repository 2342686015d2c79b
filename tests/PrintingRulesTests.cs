/*
 * Checks the page-band and UI-string rules one at a time, without printing anything. These are the
 * replacement of the page-number and page-count tags in section texts and the detection of the
 * page-count tag. They also cover the rejection of negative indents. Finally, they check that the
 * private ShouldSerialize and Reset methods follow the defaults given at construction.
 */
using System;
using System.Reflection;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Printing;
using Xunit;

namespace EvteRio.Windows.iGridLib.Tests
{
	public class PrintingRulesTests
	{
		// The designer finds the private ShouldSerialize/Reset pairs by name; so do these tests.
		static object CallPrivate(object target, string name)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
		}

		[Fact]
		public void PageTagsAreReplacedAndNullTextGivesNull()
		{
			var band = new iGPageBand(new iGIndent(0, 0, 0, 0));
			band.LeftSection.Text = "Page %[PageNumber] of %[PageCount]";
			Assert.Equal("Page 2 of 7", band.LeftSection.GetFormattedText(2, 7));
			// A section whose text was never set formats to null rather than to an empty string.
			Assert.Null(band.MiddleSection.GetFormattedText(1, 1));
		}

		[Fact]
		public void HasPageCountTagLooksAtEverySection()
		{
			var band = new iGPageBand(new iGIndent(0, 0, 0, 0));
			band.LeftSection.Text = "Page %[PageNumber]";
			// The page-number tag alone does not count; only %[PageCount] does, in any of the
			// sections.
			Assert.False(band.HasPageCountTag);
			band.RightSection.Text = "of %[PageCount]";
			Assert.True(band.HasPageCountTag);
		}

		[Fact]
		public void NegativeIndentThrowsAndKeepsTheOldIndent()
		{
			var band = new iGPageBand(new iGIndent(1, 2, 3, 4));
			Assert.Throws<ArgumentOutOfRangeException>(() => band.Indent = new iGIndent(0, -1, 0, 0));
			// The setter throws before storing the value, so a rejected indent leaves the earlier
			// one in place.
			Assert.Equal(new iGIndent(1, 2, 3, 4), band.Indent);
		}

		[Fact]
		public void BandShouldSerializeAndResetFollowTheDefaults()
		{
			var band = new iGPageBand(new iGIndent(1, 1, 1, 1));
			Assert.False((bool)CallPrivate(band, "ShouldSerializeLeftSection"));
			Assert.False((bool)CallPrivate(band, "ShouldSerializeIndent"));
			band.LeftSection.Text = "x";
			band.Indent = new iGIndent(5, 1, 1, 1);
			Assert.True((bool)CallPrivate(band, "ShouldSerializeLeftSection"));
			Assert.True((bool)CallPrivate(band, "ShouldSerializeIndent"));
			CallPrivate(band, "ResetLeftSection");
			CallPrivate(band, "ResetIndent");
			Assert.Null(band.LeftSection.Text);
			// The band's default indent is the one passed to its constructor, here 1,1,1,1, so
			// Reset restores that value and not zero.
			Assert.Equal(new iGIndent(1, 1, 1, 1), band.Indent);
		}

		[Fact]
		public void UIStringsShouldSerializeAndResetFollowTheDefaults()
		{
			var strings = new iGUIStrings();
			string caption = strings.PrintPreview.Caption;
			Assert.False((bool)CallPrivate(strings, "ShouldSerializePrintPreview"));
			strings.PrintPreview.Caption = "Vorschau";
			Assert.True((bool)CallPrivate(strings, "ShouldSerializePrintPreview"));
			CallPrivate(strings, "ResetPrintPreview");
			// The caption is read before the change so the reset can be compared against the
			// built-in default.
			Assert.Equal(caption, strings.PrintPreview.Caption);
		}
	}
}
