/*
 * Groups customizable UI strings into two objects, one for the print preview window and one for
 * warnings, created once with the owner and exposed read-only. Paired ShouldSerialize and Reset
 * methods let a visual designer decide whether to persist each group and how to restore it, both
 * through DefaultValueHelper.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Drawing.Design;

namespace EvteRio.Windows.iGridLib.Printing
{
    /// <summary>
    /// This class allows to customize all the UI strings.
    /// </summary>
    [Localizable(true)]
    public sealed class iGUIStrings
    {
        #region Construction

        /// <summary>
        /// These fields are never reassigned here, so a string is changed on these objects rather
        /// than by replacing them.
        /// </summary>
        private iGUIStringsPrintPreview printPreview = new iGUIStringsPrintPreview();
        private iGUIStringsWarnings warnings = new iGUIStringsWarnings();

        /// <summary>
        /// Internal, so only code in this assembly can create an instance.
        /// </summary>
        internal iGUIStrings()
        {
        }

        #endregion // Construction

        #region Properties

        /// <summary>
        /// Content visibility makes the designer serialize the strings inside this get-only
        /// property instead of assigning a new object.
        /// </summary>
        [Localizable(true)]
        [Description("The strings used in the print preview window.")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public iGUIStringsPrintPreview PrintPreview
        {
            get { return printPreview; }
        }

        [Localizable(true)]
        [Description("The strings used in the warnings.")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public iGUIStringsWarnings Warnings
        {
            get { return warnings; }
        }

        #endregion // Properties


        #region Deserialization

        /// <summary>
        /// The component model finds this through the ShouldSerialize plus property name
        /// convention, so it can stay private; the Reset methods are found the same way.
        /// </summary>
        private bool ShouldSerializePrintPreview()
        {
            return DefaultValueHelper.HasNonDefaultProperties(PrintPreview);
        }

        private void ResetPrintPreview()
        {
            DefaultValueHelper.ResetProperties(PrintPreview);
        }

        private bool ShouldSerializeWarnings()
        {
            return DefaultValueHelper.HasNonDefaultProperties(Warnings);
        }

        private void ResetWarnings()
        {
            DefaultValueHelper.ResetProperties(Warnings);
        }

        #endregion // Deserialization    
    }
}
