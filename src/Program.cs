/*
 * Starts a Windows Forms wizard and can tint its background from a numeric theme passed as the
 * first command-line argument. Main parses that argument as an integer and casts it to SalTheme. A
 * switch then picks a background color, which is applied before the form's message loop starts. If
 * the argument is bad, the wizard still runs with its default color.
 */
using System;
using System.Windows.Forms;
namespace WebServicesWizard
{
    /// <summary>
    /// Members take consecutive values from 0 in declaration order, so reordering or inserting one
    /// changes which number selects it; e.g. argument "16" selects THEME_Office2010_R2_Blue.
    /// </summary>
    public enum SalTheme
    {   // base 0 values
        THEME_Default,
        THEME_Office2000,
        THEME_OfficeXP,
        THEME_Office2003,
        THEME_Office2003NoThemes,
        THEME_Studio2005,
        THEME_Studio2008,
        THEME_NativeXP,
        THEME_Office2007_R1,
        THEME_Office2007_R2_LunaBlue,
        THEME_Office2007_R2_Obsidian,
        THEME_Office2007_R2_Silver,
        THEME_Office2007_R3_LunaBlue,
        THEME_Office2007_R3_Obsidian,
        THEME_Office2007_R3_Silver,
        THEME_Office2010_R1,
        THEME_Office2010_R2_Blue,
        THEME_Office2010_R2_Silver,
        THEME_Office2010_R2_Black
    }

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Both calls must come before the wizard is constructed, since the text-rendering
            // default cannot be changed once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmWizard wiz = new frmWizard();
            if (args.Length > 0) {
                try {
                    // int.Parse throws on non-numeric or out-of-range text, which the empty catch
                    // absorbs. The cast itself never fails, so a number like 99 simply reaches the
                    // default case.
                    SalTheme theme = (SalTheme)int.Parse(args[0]);
                    // Seeding with the form's own color means unmatched themes, such as
                    // THEME_Default or the LunaBlue variants, leave the background unchanged.
                    System.Drawing.Color background = wiz.BackColor;
                    switch (theme) {
                        // Light Blue
                        case SalTheme.THEME_Office2010_R2_Blue:
                            background = System.Drawing.ColorTranslator.FromHtml("#c0d3eb");
                            break;
                        // Light Gray
                        case SalTheme.THEME_Office2007_R1:
                        case SalTheme.THEME_Office2007_R2_Silver:
                        case SalTheme.THEME_Office2007_R3_Silver:
                            background = System.Drawing.ColorTranslator.FromHtml("#e4e4ed");
                            break;
                        // White
                        case SalTheme.THEME_Office2010_R1:
                        case SalTheme.THEME_Office2010_R2_Silver:
                            background = System.Drawing.ColorTranslator.FromHtml("#eaecef");
                            break;
                        // Black
                        case SalTheme.THEME_Office2007_R2_Obsidian:
                        case SalTheme.THEME_Office2007_R3_Obsidian:
                        case SalTheme.THEME_Office2010_R2_Black:
                            background = System.Drawing.ColorTranslator.FromHtml("#FF595959");
                            break;
                        // Gray
                        case SalTheme.THEME_Office2000:
                        case SalTheme.THEME_OfficeXP:
                        case SalTheme.THEME_Studio2005:
                        case SalTheme.THEME_NativeXP:
                            background = System.Drawing.ColorTranslator.FromHtml("#f2f2f2");
                            break;
                        // Dark Blue
                        case SalTheme.THEME_Office2003:
                            background = System.Drawing.ColorTranslator.FromHtml("#8db0ec");
                            break;
                        case SalTheme.THEME_Studio2008:
                            background = System.Drawing.ColorTranslator.FromHtml("#edf0fa");
                            break;
                        default:
                            break;
                    }
                    // Set before Run so the first paint already uses the chosen color.
                    wiz.BackColor = background;
                } catch (Exception) {
                }
            }
            // Blocks until the wizard closes, ending the process.
            Application.Run(wiz);
        }
    }
}
