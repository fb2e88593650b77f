using NorreTro.Properties;
using System;
using System.Linq;
using System.Windows.Forms;

namespace NorreTro
{
    /// <summary>
    /// The FormPreferences class.
    /// </summary>
    /// <seealso cref="Form" />
    public partial class FormPreferences : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormPreferences"/> class.
        /// </summary>
        public FormPreferences()
        {
            // This builds the controls and checks a default in each group before Load runs, so
            // FormPreferences_Load only has to override those defaults.
            this.InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// Handles the Load event of the FormPreferences control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void FormPreferences_Load(object sender, EventArgs e)
        {
            // get the preferences saved in the project settings
            var savedPreferredMeasurementSystem = Settings.Default.PreferredMeasurementSystem.ToString();
            // Each setting holds the Name of the radio button that was checked when it was saved.
            // Renaming a control breaks the match with values already stored.
            var savedDefaultProgram = Settings.Default.DefaultProgram.ToString();
            var savedClosingPrompt = Settings.Default.ClosingPrompt.ToString();

            // check the control in the Form corresponding to the saved preferences
            if (savedPreferredMeasurementSystem == "radioButtonImperial")
            {
                radioButtonImperial.Checked = true;
            }
            else if (savedPreferredMeasurementSystem == "radioButtonMetric")
            {
                radioButtonMetric.Checked = true;
            }
            else if (savedPreferredMeasurementSystem == "radioButtonNoMeasure")
            {
                radioButtonNoMeasure.Checked = true;
            }

            // A stored value that matches no control leaves the designer default checked: No
            // Default Program here, Inches for the unit of measure and Yes Prompt for closing.
            if (savedDefaultProgram == "radioButtonExternalSpur")
            {
                radioButtonExternalSpur.Checked = true;
            }
            else if (savedDefaultProgram == "radioButtonExternalHelical")
            {
                radioButtonExternalHelical.Checked = true;
            }

            else if (savedDefaultProgram == "radioButtonInternalSpur")
            {
                radioButtonInternalSpur.Checked = true;
            }
            else if (savedDefaultProgram == "radioButtonInternalHelical")
            {
                radioButtonInternalHelical.Checked = true;
            }
            else if (savedDefaultProgram == "radioButtonSpline")
            {
                radioButtonSpline.Checked = true;
            }
            else if (savedDefaultProgram == "radioButtonRack")
            {
                radioButtonRack.Checked = true;
            }
            else if (savedDefaultProgram == "radioButtonWorm")
            {
                radioButtonWorm.Visible = true;
                radioButtonWorm.Checked = true;
            }
            else if (savedDefaultProgram == "radioButtonNoDefaultProgram")
            {
                radioButtonNoDefaultProgram.Checked = true;
            }

            if (savedClosingPrompt == "radioButtonClosingNo")
            {
                radioButtonClosingNo.Checked = true;
            }
            else if (savedClosingPrompt == "radioButtonClosingYes")
            {
                radioButtonClosingYes.Checked = true;
            }
        }

        private void RadioButton5_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the Click event of the ButtonSave control. Determines which preference controls are checked and saves them into the project settings.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonSave_Click(object sender, EventArgs e)
        {
            // Only these three group boxes are scanned, so a radio button placed anywhere else on
            // the form is never saved. Radio buttons in the same group box exclude each other, so
            // each group gives at most one checked button.
            var groupBoxControls = new GroupBox[] { groupBoxMeasurementSystem, groupBoxDefaultProgram, groupBoxClosing };
            // find all the checked radio buttons within the group box controls
            var selectedRadioButtons = groupBoxControls.SelectMany(g => g.Controls.OfType<RadioButton>().Where(r => r.Checked));

            // instantiate the counter to zero
            int settingsSavedCounter = 0;

            // iterate through each selected radio button
            foreach (var selectedRadioButton in selectedRadioButtons)
            {
                // increment the counter if the save operation returns a value of true
                if (SavePreference(selectedRadioButton))
                {
                    // The success message needs exactly 3, one per group. A group with nothing
                    // checked, or a button name SavePreference does not know, lowers the count.
                    settingsSavedCounter++;
                }
            }

            // if the counter is equal to 3, which is the number of total control groups, display a message
            // otherwise display an error
            if (settingsSavedCounter == 3)
            {
                MessageBox.Show("Your preferences have been saved.", Application.ProductName);
            }
            else
            {
                MessageBox.Show("An error occured saving preferences.", Application.ProductName);
            }

            // save the project settings
            Settings.Default.Save();
            // in order for the changes to be visible immediately, the changes are reloaded after the save takes place
            Settings.Default.Reload();

            // close the Form
            this.Close();
        }

        /// <summary>
        /// Saves the control preference.
        /// </summary>
        /// <param name="selectedRadioButton">The selected radio button.</param>
        /// <returns>True if preference was saved. False if it failed.</returns>
        private bool SavePreference(RadioButton selectedRadioButton)
        {
            // This stays false only for a name that matches no case, and the caller counts that as
            // a failure.
            bool result = false;

            // get the radio button name string
            string selectedRadioButtonName = selectedRadioButton.Name;

            // The case labels must match the control Name values set in the designer and compared
            // in FormPreferences_Load.
            switch (selectedRadioButtonName)
            {
                // save the Preferred Measurement System radio buttons
                case "radioButtonImperial":
                case "radioButtonMetric":
                case "radioButtonNoMeasure":
                    Settings.Default.PreferredMeasurementSystem = selectedRadioButtonName;
                    result = true;
                    break;
                // save the Default Program radio buttons
                case "radioButtonSpline":
                case "radioButtonExternalSpur":
                case "radioButtonInternalSpur":
                case "radioButtonExternalHelical":
                case "radioButtonInternalHelical":
                case "radioButtonWorm":
                case "radioButtonRack":
                case "radioButtonNoDefaultProgram":
                    Settings.Default.DefaultProgram = selectedRadioButtonName;
                    result = true;
                    break;
                // save the Prompt Before Closing radio buttons
                case "radioButtonClosingNo":
                case "radioButtonClosingYes":
                    Settings.Default.ClosingPrompt = selectedRadioButtonName;
                    result = true;
                    break;
                // if none of the radio buttons match, show an error
                default:
                    // Nothing is written to the settings for this button, but the caller still
                    // saves the other groups afterwards.
                    MessageBox.Show("Unrecognized preference option.");
                    break;
            }
            return result;
        }

        /// <summary>
        /// Handles the Click event of the buttonCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // if the user selects to close without saving, close the Form
            if (MessageBox.Show("Close without saving your preferences?", this.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Answering No leaves the dialog open with its unsaved choices still selected.
                this.Close();
            }
        }

        private void radioButtonRack_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButtonExternalSpur_CheckedChanged(object sender, EventArgs e)
        {

        }

        #endregion Methods
    }
}
