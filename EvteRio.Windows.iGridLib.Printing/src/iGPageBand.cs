/*
 * Reflection helpers here decide whether an object's public properties still hold their defaults
 * and put them back to those defaults, using either a DefaultValueAttribute or a
 * ShouldSerialize/Reset method named after the property. Shared constant strings for designer
 * categories, descriptions and error messages sit beside them. The page band holds three text
 * sections and an indent, and the preview settings hold a window state and a zoom. Their private
 * ShouldSerialize and Reset methods call the helper on their sub-objects, and the helper finds
 * such methods by name, so nested objects are checked and reset recursively. The print manager
 * reads the bands when it lays out and draws each page.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Printing
{
    #region Helper Classes

    #region Default Values

    /// <summary>
    /// Both entry points walk the public instance properties of an object. A property is judged by
    /// its DefaultValueAttribute when it has one, and otherwise by a ShouldSerialize or Reset
    /// method named after it. An exception from one property is swallowed, so the remaining
    /// properties are still handled.
    /// </summary>
    internal class DefaultValueHelper
    {
        /// <summary>
        /// Stops at the first browsable property that differs from its default. For example, a
        /// section with Text "Page" and a null Font returns true, because Text's DefaultValue(null)
        /// does not equal "Page".
        /// </summary>
        public static bool HasNonDefaultProperties(object obj)
        {
            // A null object counts as all-default, so a missing sub-object never asks to be
            // serialized.
            if (obj == null)
                return false;

            Type type = obj.GetType();
            PropertyInfo[] props = type.GetProperties(BindingFlags.Instance |
                                                    BindingFlags.Public);
            foreach (PropertyInfo prop in props)
            {
                try
                {
                    // Properties marked Browsable(false) never count as changed.
                    if (! IsBrowsable(prop))
                        continue;

                    object[] attrs = prop.GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), true);
                    if (attrs.Length > 0)
                    {
                        System.ComponentModel.DefaultValueAttribute attr = attrs[0] as System.ComponentModel.DefaultValueAttribute;
                        if (attr != null)
                        {
                            // object.Equals accepts null on either side, so DefaultValue(null) and
                            // a null Font compare equal and the loop moves on.
                            if (object.Equals(attr.Value, prop.GetValue(obj, null)) == false)
                                return true;
                            // Once a DefaultValueAttribute exists, the attribute alone decides; a
                            // ShouldSerialize method for the same property is not consulted.
                            continue;
                        }
                    }

                    // The lookup uses the type that declares the property, and NonPublic is needed
                    // because methods such as iGPageBand.ShouldSerializeIndent are private.
                    MethodInfo method = prop.DeclaringType.GetMethod("ShouldSerialize" + prop.Name,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    // A method that does not return bool makes the cast throw, and the catch below
                    // then treats the property as unchanged. A property with neither an attribute
                    // nor a method counts as default.
                    if (method != null && (bool) method.Invoke(obj, null))
                        return true;
                }
                catch (Exception)
                {
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// A property is browsable unless the first BrowsableAttribute found on it says false; a
        /// property with no such attribute is browsable.
        /// </summary>
        private static bool IsBrowsable(PropertyInfo property)
        {
            object[] attrs = property.GetCustomAttributes(typeof(System.ComponentModel.BrowsableAttribute), true);
            if (attrs.Length > 0)
            {
                System.ComponentModel.BrowsableAttribute attr = attrs[0] as System.ComponentModel.BrowsableAttribute;
                if (attr != null && !attr.Browsable)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the attribute's value through the property's setter, or else invokes a Reset
        /// method named after the property, or else does nothing. For a getter-only property such
        /// as iGPageBand.LeftSection, the lookup reaches ResetLeftSection, which resets the
        /// section's own Font and Text to null.
        /// </summary>
        public static void ResetProperty(object obj, PropertyInfo property)
        {
            try
            {
                if (! IsBrowsable(property))
                    return;

                object[] attrs = property.GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), true);
                if (attrs.Length > 0)
                {
                    System.ComponentModel.DefaultValueAttribute attr = attrs[0] as System.ComponentModel.DefaultValueAttribute;
                    if (attr != null)
                    {
                        // On a property without a setter this throws, the empty catch swallows it,
                        // and the property keeps its value.
                        property.SetValue(obj, attr.Value, null);
                        // Returning here keeps a Reset method from running on top of the
                        // attribute's value.
                        return;
                    }
                }

                MethodInfo method = property.DeclaringType.GetMethod("Reset" + property.Name,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null) method.Invoke(obj, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing for null; otherwise each public instance property goes through
        /// ResetProperty on its own.
        /// </summary>
        public static void ResetProperties(object obj)
        {
            if (obj == null)
                return;

            Type type = obj.GetType();
            PropertyInfo[] props = type.GetProperties(BindingFlags.Instance |
                                                    BindingFlags.Public);
            foreach (PropertyInfo prop in props)
            {
                ResetProperty(obj, prop);
            }
        }
    }

    #endregion

    #region Property Categories

    /// <summary>
    /// Attribute arguments must be compile-time constants, so names shared by several attributes
    /// are kept as const strings.
    /// </summary>
    internal class PropertyCategories
    {
        public const string CategoryAppearance = "Appearance";
        public const string CategoryBehavior = "Behavior";
        public const string CategoryDocumentSections = "Document Sections";
        public const string CategoryMisc = "Misc";
        public const string CategoryUserInterface = "User Interface";
    }
    #endregion

    #region Property Descriptions
    /// <summary>
    /// These texts feed the Description attributes on the properties below and in the print
    /// manager.
    /// </summary>
    internal class PrintManagerDescriptions
    {
        public const string PagePrintOrderDescription = "Determines the order the pages are printed in.";
        public const string HeaderDescription = "Determines the header that will be printed on all the pages.";
        public const string FooterDescription = "Determines the footer that will be printed on all the pages.";
        public const string FirstPageTextDescription = "Determines the text to be printed on the first page above the grid and under the header.";
        public const string LastPageTextDescription = "Determines the text to be printed on the last page under the grid.";
        public const string PrintingOptionsDescription = "Determines printing options.";
        public const string PrintCellControlsDescription = "Determines whether to print particular cell controls";
        public const string PrintLayoutDescription = "Specifies how the grid should appear on paper. This property actually modifies the " +
                                "PrintingOptions and PrintCellControls properties.";
        public const string PrintExpandedGroupsDescription = "Determines whether to print all the groups expanded or use their on-screen (real) state.";
        public const string GridLineColorDescription = "Determines the color used to draw all the grid lines. If the value of this property is " +
                                "set to Empty, the grid lines will be printed using the colors iGrid uses to draw them on the screen.";
        public const string TreeLineColorDescription = "Determines the color used to draw all the tree lines. If the value of this property is set to Empty, " +
                                "the tree lines will be printed using the colors iGrid uses to draw them on the screen.";
        public const string GroupBoxDescription = "Determines whether to print the group box and where to print it.";
        public const string GridOutlineColorDescription = "Determines the color of a one-point-width line that outlines the grid. If the value is Empty, the line is " +
                                "not drawn. This property is useful if the grid has only vertical or horizontal grid lines.";
        public const string PrintedGridDescription = "Determines the grid to be printed by the manager. You can either set up this property or " +
                                "each time pass the grid to the manager’s methods when needed.";
        public const string LeftTextDescription = "Specifies the text that is displayed on the left side of the band.";
        public const string CentreTextDescription = "Specifies the text that is displayed in the centre of the band.";
        public const string RightTextDescription = "Specifies the text that is displayed on the right side of the band.";
        public const string SectionFontDescription = "Determines the font which the text of the section is printed with.";
        public const string SectionTextDescription = "The text to be printed in the section.";
        /// <summary>
        /// The indent unit stated here, 1/100 inch, is also the unit the print document measures
        /// band heights and offsets in.
        /// </summary>
        public const string IndentDescription = "Determines the gaps between the band sides and page margins or other document elements. The indents " +
                                "are specified in display coordinates (1 display pixel = 1/100 inch).";
        public const string ScaleColumnsDescription = "Determines whether to scale the column widths to fit the width of a page.";
        public const string PrintRowHeaderDescription = "Determines whether to print the row header.";
        public const string PreviewSettingsDescription = "The initial stettings for the print preview window.";
        public const string PreviewWindowStateDescription = "Specifies the initial state of the print preview window.";
        public const string PreviewZoomDescription = "Specifies the initial zoom factor in the print preview window.";
        public const string UserInterfaceStringsDescription = "Allows you to specify standard strings used in the user interface.";
    }
    #endregion

    #region Drawing and Placement Categories

    internal class DrawingAndPlacementCategories
    {
        public const string CustomDrawingCategory = "Custom Drawing";
        public const string DataPlacementCategory = "Data Placement";
    }
    #endregion

    #region Event Descriptions

    /// <summary>
    /// Event descriptions are kept as constants so the event declarations can use them in
    /// attributes.
    /// </summary>
    internal class PrintManagerEventDescriptions
    {
        public const string PageHeaderBoundsDescription = "Occurs when PrintManager requests the page header band bounds.";
        public const string PageHeaderDrawDescription = "Occurs before PrintManager draws the page header band.";
        public const string PageFooterBoundsDescription = "Occurs when PrintManager requests the page footer band bounds.";
        public const string PageFooterDrawDescription = "Occurs before PrintManager draws the page footer band.";
        public const string DocumentHeaderBoundsDescription = "Occurs when PrintManager requests the document header band bounds.";
        public const string DocumentHeaderDrawDescription = "Occurs before PrintManager draws the document header band.";
        public const string DocumentFooterBoundsDescription = "Occurs when PrintManager requests the document footer band bounds.";
        public const string DocumentFooterDrawDescription = "Occurs before PrintManager draws the document footer band.";
        public const string ColumnPrintingDescription = "Occurs before a column is printed and allows you to exclude it from printing.";
        public const string RowPrintingDescription = "Occurs before a row is printed and allows you to exclude it from printing.";
        public const string RowPageBreakDescription = "Occurs before a row is printed and allows you to break a page and continue " +
                                "printing from the next page.";
    }
    #endregion

    #region Error Messages
    /// <summary>
    /// IndentRangeError is thrown by iGPageBand.Indent's setter. GridNotSpecifiedError is thrown
    /// when neither a grid argument nor PrintedGrid gives a grid to print.
    /// </summary>
    internal class ErrorMessages
    {
        public const string IndentRangeError = "All the fields of the indent should be specified and should be greater than or equal to zero";
        public const string GridNotSpecifiedError = "The grid to be printed is not specified.";
    }
    #endregion

    #endregion

    #region Printing Page Band and Tags

    /// <summary>
    /// Represents a part of the page band.
    /// </summary>
    public class iGPageBandSection
    {
        // fields
        private Font m_Font;
        /// <summary>
        /// May contain PageNumberTag and PageCountTag, which GetFormattedText replaces when each
        /// page is drawn.
        /// </summary>
        private string m_Text;

        // constructors
        internal iGPageBandSection()
        {
        }

        // methods
        internal string GetFormattedText(int pageNumber, int pageCount)
        {
            // Null tells the caller to draw nothing; a section without text also adds no height to
            // its band.
            if (m_Text == null || m_Text.Length == 0)
                return null;

            // Example: on page 2 of 5, "Page %[PageNumber] of %[PageCount]" becomes "Page 2 of 5".
            // The count is 0 unless the manager counted the pages, which it does only when
            // HasPageCountTag is true for a band.
            string str = m_Text.Replace(iGPageBand.PageNumberTag, pageNumber.ToString());
            str = str.Replace(iGPageBand.PageCountTag, pageCount.ToString());

            return str;
        }

        // properties
        /// <summary>
        /// Determines the font which the text of the section is printed with.
        /// </summary>
        [Description(PrintManagerDescriptions.SectionFontDescription)]
        [DefaultValue(null)]
        [RefreshProperties(RefreshProperties.All)]
        public Font Font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        /// <summary>
        /// The text to be printed in the section.
        /// </summary>
        [Description(PrintManagerDescriptions.SectionTextDescription)]
        [RefreshProperties(RefreshProperties.All)]
        [TypeConverter(typeof(iGStringConverter))]
        [DefaultValue(null)]
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }

    /// <summary>
    /// Represents the top/bottom band on a page.
    /// </summary>
    public class iGPageBand
    {
        // fields
        private iGIndent mIndent;
        /// <summary>
        /// This is the indent given at construction. ShouldSerializeIndent compares against it and
        /// ResetIndent restores it, so each band keeps its own default; the header and footer get
        /// different gaps.
        /// </summary>
        private readonly iGIndent mDefaultIndent;

        /// <summary>
        /// Sections are created once and exposed only through getters, so the designer writes their
        /// contents rather than replacing the objects.
        /// </summary>
        private iGPageBandSection m_LeftSection = new iGPageBandSection();
        private iGPageBandSection m_MiddleSection = new iGPageBandSection();
        private iGPageBandSection m_RightSection = new iGPageBandSection();

        /// <summary>
        /// These tags are matched by exact text, both in GetFormattedText and in HasPageCountTag.
        /// </summary>
        internal const string PageCountTag = "%[PageCount]";
        internal const string PageNumberTag = "%[PageNumber]";

        /// <summary>
        /// Only the print manager in this assembly can create a band, and it supplies the default
        /// indent.
        /// </summary>
        internal iGPageBand(iGIndent indent)
        {
            mIndent = indent;
            mDefaultIndent = indent;
        }

        #region ShouldSerialize/Reset

        /// <summary>
        /// The helper and the designer find these private methods by name, so renaming a property
        /// requires renaming its pair of methods too.
        /// </summary>
        private bool ShouldSerializeLeftSection()
        {
            return DefaultValueHelper.HasNonDefaultProperties(LeftSection);
        }

        private bool ShouldSerializeMiddleSection()
        {
            return DefaultValueHelper.HasNonDefaultProperties(MiddleSection);
        }

        private bool ShouldSerializeRightSection()
        {
            return DefaultValueHelper.HasNonDefaultProperties(RightSection);
        }

        /// <summary>
        /// Indent has no DefaultValue attribute because its default differs per band, so this
        /// method decides instead.
        /// </summary>
        private bool ShouldSerializeIndent()
        {
            return ! mIndent.Equals(mDefaultIndent);
        }

        private void ResetLeftSection()
        {
            DefaultValueHelper.ResetProperties(LeftSection);
        }

        private void ResetMiddleSection()
        {
            DefaultValueHelper.ResetProperties(MiddleSection);
        }

        private void ResetRightSection()
        {
            DefaultValueHelper.ResetProperties(RightSection);
        }

        private void ResetIndent()
        {
            mIndent = mDefaultIndent;
        }

        #endregion

        // properties
        /// <summary>
        /// Specifies the text that is displayed on the left side of the band.
        /// </summary>
        [Description(PrintManagerDescriptions.LeftTextDescription)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        [RefreshProperties(RefreshProperties.All)]
        public iGPageBandSection LeftSection
        {
            get { return m_LeftSection; }
        }

        /// <summary>
        /// Specifies the text that is displayed in the centre of the band.
        /// </summary>
        [Description(PrintManagerDescriptions.CentreTextDescription)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        [RefreshProperties(RefreshProperties.All)]
        public iGPageBandSection MiddleSection
        {
            get { return m_MiddleSection; }
        }

        /// <summary>
        /// Specifies the text that is displayed on the right side of the band.
        /// </summary>
        [Description(PrintManagerDescriptions.RightTextDescription)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        [RefreshProperties(RefreshProperties.All)]
        public iGPageBandSection RightSection
        {
            get { return m_RightSection; }
        }

        /// <summary>
        /// Determines the gaps between the band sides and page margins or other document elements. The indents 
        /// are specified in display coordinates (1 display pixel = 1/100 inch).
        /// </summary>
        [Description(PrintManagerDescriptions.IndentDescription)]
        [RefreshProperties(RefreshProperties.All)]
        public iGIndent Indent
        {
            get { return mIndent; }
            set
            {
                // Every side must be zero or more; a negative side throws before the assignment,
                // leaving the old indent in place.
                if (value.Left < 0 || value.Right < 0 || value.Top < 0 || value.Bottom < 0)
                    throw new ArgumentOutOfRangeException("Indent", ErrorMessages.IndentRangeError);
                mIndent = value;
            }
        }

        // internal properties
        internal bool HasPageCountTag
        {
            get
            {
                // Only the raw texts are searched. Example: a footer whose right section reads
                // "%[PageCount] pages" returns true, which makes DrawPage lay out all the pages in
                // advance just to count them.
                return (m_LeftSection.Text != null && m_LeftSection.Text.IndexOf(PageCountTag) >= 0 ||
                        m_MiddleSection.Text != null && m_MiddleSection.Text.IndexOf(PageCountTag) >= 0 ||
                        m_RightSection.Text != null && m_RightSection.Text.IndexOf(PageCountTag) >= 0);
            }
        }
    }

    #endregion

    #region Print Preview

    /// <summary>
    /// Represents PrintManager’s print preview options.
    /// </summary>
    public class iGPrintPreviewSettings
    {
        /// <summary>
        /// Starting from the same constants that the DefaultValue attributes use keeps a new object
        /// reporting no changed properties.
        /// </summary>
        internal iGPrintPreviewSettings()
        {
            m_WindowState = DefaultWindowState;
            m_Zoom = DefaultZoom;
        }

        // fields

        private FormWindowState m_WindowState;
        private iGPrintPreviewZoom m_Zoom;

        /// <summary>
        /// These constants serve as attribute arguments, initial values and reset values at once,
        /// so changing one changes all three consistently.
        /// </summary>
        internal const FormWindowState DefaultWindowState = FormWindowState.Normal;
        internal const iGPrintPreviewZoom DefaultZoom = iGPrintPreviewZoom.Auto;

        // serialize/reset/default-value

        private bool ShouldSerializeWindowState()
        {
            // Because WindowState carries a DefaultValue attribute, DefaultValueHelper decides by
            // the attribute and never calls this method; only the designer's own convention lookup
            // uses it.
            return m_WindowState != DefaultWindowState;
        }

        private bool ShouldSerializeZoom()
        {
            return m_Zoom != DefaultZoom;
        }

        private void ResetWindowState()
        {
            m_WindowState = DefaultWindowState;
        }

        private void ResetZoom()
        {
            m_Zoom = DefaultZoom;
        }

        // properties
        /// <summary>
        /// Specifies the initial state of the print preview window.
        /// </summary>
        [Description(PrintManagerDescriptions.PreviewWindowStateDescription)]
        [DefaultValue(DefaultWindowState)]
        public FormWindowState WindowState
        {
            get { return m_WindowState; }
            set { m_WindowState = value; }
        }

        /// <summary>
        /// Specifies the initial zoom factor in the print preview window.
        /// </summary>
        [Description(PrintManagerDescriptions.PreviewZoomDescription)]
        [DefaultValue(DefaultZoom)]
        public iGPrintPreviewZoom Zoom
        {
            get { return m_Zoom; }
            set { m_Zoom = value; }
        }
    }

    #endregion
}
