using System;
using System.Windows.Forms;

namespace IvueGX
{
    /// <summary>
    /// This class contains a list of static methods so developer can use
    /// it to manipulate the controls inside of a <see cref="ControlLayoutPanel"/>.
    /// </summary>
    public class ControlLayoutPanelHelper
    {
        public ControlLayoutPanelHelper()
        {
        }

        /// <summary>
        /// Static method to set a value to a control based on its type
        /// </summary>
        /// <param name="control">instance of a control inside the ControlLayoutPanel.</param>
        /// <param name="value">value to be set</param>
        public static void SetControlValue(Control control, Object value)
        {
            SetControlValue(control, value, null);
        }

        /// <summary>
        /// Static method to set a value to a control based on its type
        /// </summary>
        /// <param name="control">instance of a control inside the ControlLayoutPanel.</param>
        /// <param name="value">value to be set</param>
        /// <param name="toolTip">tooltip to be displayed</param>
        public static void SetControlValue(Control control, Object value, ToolTip toolTip)
        {
            string controlType;
            // Dispatch uses the short type name, so only these exact types match; a subclass such
            // as a custom TextBox falls to no case and is left unchanged.
            controlType = control.GetType().ToString();
            controlType = controlType.Substring(controlType.LastIndexOf(".") + 1);

            switch (controlType)
            {
                case "TextBox":
                    ((TextBox)control).Text = (string)value;
                    break;
                case "MaskedTextBox":
                    ((MaskedTextBox)control).Text = (string)value;
                    break;
                case "ComboBox":
                    ((ComboBox)control).SelectedItem = (string)value;
                    break;
                case "DateTimePicker":
                    DateTime controlDateTime;
                    // An unparsable string, a null value or a date before MinDate blanks the
                    // picker instead of throwing; setting Value below MinDate would raise an
                    // exception.
                    if (!DateTime.TryParse((string)value, out controlDateTime) || controlDateTime < ((DateTimePicker)control).MinDate)
                    {
                        ((DateTimePicker)control).Format = DateTimePickerFormat.Custom;
                        ((DateTimePicker)control).CustomFormat = " ";
                        ((DateTimePicker)control).Checked = false;
                    }
                    else
                    {
                        ((DateTimePicker)control).Value = controlDateTime;
                        ((DateTimePicker)control).Checked = true;
                        // A picker blanked above shows its date again.
                        if (((DateTimePicker)control).CustomFormat == " ")
                            ((DateTimePicker)control).Format = DateTimePickerFormat.Short;
                    }
                    break;
            }

            if (toolTip != null)
                toolTip.SetToolTip(control, (string)value);
        }

        /// <summary>
        /// Static method to return the control value based on its control type
        /// </summary>
        /// <param name="control">instance of a control inside the ControlLayoutPanel.</param>
        /// <returns>value of the control</returns>
        public static string GetControlValue(Control control)
        {
            string controlType;
            controlType = control.GetType().ToString();
            controlType = controlType.Substring(controlType.LastIndexOf(".") + 1);

            switch (controlType)
            {
                case "TextBox":
                    return ((TextBox)control).Text;
                case "MaskedTextBox":
                    // A partly filled mask returns an empty string, so incomplete input reads the
                    // same as no input.
                    return ((MaskedTextBox)control).MaskFull ? ((MaskedTextBox)control).Text : "";
                case "ComboBox":
                    return ((ComboBox)control).Text;
                case "DateTimePicker":
                    if (((DateTimePicker)control).Checked)
                        return ((DateTimePicker)control).Text;
                    // The marker "*nc*" stands for an unchecked picker, so callers can tell "no
                    // date" from an empty text or masked box.
                    return "*nc*";
                default:
                    // Unknown control types read as empty.
                    return "";
            }            
        }

        /// <summary>
        /// Static method to reset the control value
        /// </summary>
        /// <param name="control">instance of a control inside the ControlLayoutPanel.</param>
        public static void ResetControlValue(Control control)
        {
            string controlType;
            controlType = control.GetType().ToString();
            controlType = controlType.Substring(controlType.LastIndexOf(".") + 1);

            switch (controlType)
            {
                case "TextBox":
                    ((TextBox)control).Text = "";
                    break;
                case "MaskedTextBox":
                    ((MaskedTextBox)control).Text = "";
                    break;
                case "ComboBox":
                    ((ComboBox)control).SelectedItem = null;
                    break;
                case "DateTimePicker":
                    ((DateTimePicker)control).Checked = false;
                    break;
            }
        }
    }
}
