/*
 * Shows one radio button per table layout with the first preselected, then maps the checked button
 * back to an inputType value by its position.
 */
namespace GDM_Modeller
{
    /// <summary>
    /// Asks what kind of table the chosen input file is.
    /// </summary>
    public class InputTypeSelect : InputDialog
    {
        public enum inputType { itComposite, itSitePlusSpec, itSitePlusSpecAbundance, itSiteBySpec }

        private System.Windows.Forms.RadioButton[] rbTypes;

        public InputTypeSelect(string sFileName)
            : base("Select Input Table Type...")
        {
            AddLabelRow("What kind of table is " + sFileName + "?");
            // The array order must match the enum order, because GetInputType casts the checked
            // button's index straight to inputType.
            rbTypes = new System.Windows.Forms.RadioButton[] {
                AddOptionRow("GDM composite table (Response,Weights,X0,Y0,X1,Y1,...)"),
                AddOptionRow("Site plus species table (X,Y,Species_Code)"),
                AddOptionRow("Site plus species table with abundance (X,Y,Species_Code,Abundance)"),
                AddOptionRow("Site by species table (X,Y,Species1,...,SpeciesN)") };
            rbTypes[0].Checked = true;
            AddButtons("OK", true);
        }

        public inputType GetInputType
        {
            get
            {
                for (int i = 0; i < rbTypes.Length; i++)
                {
                    if (rbTypes[i].Checked)
                        return (inputType)i;
                }
                // Reached only when no button is checked; the composite type is then the answer.
                return inputType.itComposite;
            }
        }
    }
}
