/*
 * Builds rows of a label plus one input control on a host WinForms Panel from ControlDefinition
 * records, then reads, writes, validates and resets those inputs by control name. CreateControl
 * adds each row, hands out consecutive tab indexes from one shared counter, and wires Enter and
 * Leave handlers that apply the focus color and report the entered control's name through
 * OnEditSelected and the static SelectedControlName. Errors live in a dictionary keyed by control,
 * and while a control has an entry, its error color stays in place on enter and leave until
 * ClearErrors runs. Date pickers hold their "no date" state in Checked and in a single-space
 * custom format, a convention shared by GetControlText, SetControlText, inputControl_ValueChanged
 * and ResetControls. A host panel must be set before CreateControl, Reset or any lookup, since
 * they all use it directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IvueGX
{
    /// <summary>
    /// The value 0 is TextBox, so a ControlDefinition whose inputType is never set produces a
    /// TextBox.
    /// </summary>
    public enum ControlType { TextBox = 0, MaskedTextBox, ComboBox, ComboBoxList, NumericUpDown, DateTimePicker }

    /// <summary>
    /// Pairs an integer id with display text; a ComboBox shows, sorts and matches items by
    /// ToString, so the text is what the user sees while Id stays reachable through SelectedItem.
    /// </summary>
    public class ControlItem
    {
        private string _value = null;
        private int _id = -1;

        public ControlItem(int id, string value)
        {
            _id = id;
            _value = value;
        }

        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Returns the text given to the constructor unchanged, which may be null.
        /// </summary>
        public override string ToString()
        {
            return _value;
        }
    }

    /// <summary>
    /// Field bag read by CreateControl. A labelX or labelY of -1 suppresses the label. What
    /// inputExtra means depends on inputType: a mask string for MaskedTextBox, a string[] or
    /// ControlItem[] of items for either combo kind, or a custom format string for DateTimePicker.
    /// </summary>
    public class ControlDefinition
    {
        // label object
        public int labelX = 0;
        public int labelY = 0;
        public int labelWidth = 0;
        public int labelHeight = 0;
        public System.Drawing.Font labelFont = null;
        public System.Drawing.Color labelForeColor;
        public System.Drawing.Color labelBackColor;
        public string labelName = null;
        public string labelText = null;
        public object labelTag = null;

        // input control object
        public ControlType inputType = 0;
        public int inputX = 0;
        public int inputY = 0;
        public bool inputAnchorRight = false;
        public System.Drawing.Font inputFont = null;
        public System.Drawing.Color inputForeColor;
        public System.Drawing.Color inputBackColor;
        public string inputName = null;
        public object inputTag = null;
        /// <summary>
        /// Applied only to the TextBox and both ComboBox kinds, and only when above zero.
        /// </summary>
        public int inputMaxLength = 0;
        public object inputExtra = null;
        public bool inputEnabled = true;
        public bool inputVisible = true;
    }


    /// <summary>
    /// Carries the Name of the input control that has just been entered.
    /// </summary>
    public class EditSelectedEventArgs : System.EventArgs
    {
        private string _controlName = "";

        public string ControlName
        {
            get { return _controlName; }
            set { _controlName = value; }
        }
    }


    public class ControlLayoutPanel
    {
        // Declare a delegate and event for reporting which input control was selected
        public delegate void EditSelectedHandler(Object sender, EditSelectedEventArgs e);

        /// <summary>
        /// Every label gets this height; inputs keep the natural height of their type and font.
        /// </summary>
        private const int _DEFAULT_LABEL_HEIGHT = 18;
        private const int _DEFAULT_INPUT_WIDTH = 200;
        private const int _DEFAULT_INPUT_HEIGHT = 22;

        private Panel _panelContainer = null;
        /// <summary>
        /// Width given to every label and input created afterwards; it starts at 0, so it must be
        /// set through DefaultControlWidth before CreateControl or controls come out zero pixels
        /// wide.
        /// </summary>
        private int _controlWidth;
        /// <summary>
        /// Each label and each input takes the next value, so a row's label always precedes its
        /// input in tab order; Reset sets it back to 0.
        /// </summary>
        private int _tabIndex = 0;
        /// <summary>
        /// Inputs in creation order, excluding NumericUpDown, exposed through InputControls.
        /// </summary>
        List<System.Windows.Forms.Control> _inputControlList = new List<System.Windows.Forms.Control>();
        /// <summary>
        /// A key being present means the control is in error; the Enter and Leave handlers test for
        /// it so they leave the error color alone.
        /// </summary>
        Dictionary<System.Windows.Forms.Control, string> _inputErrorMessages = new Dictionary<System.Windows.Forms.Control, string>();
        /// <summary>
        /// Holds each DateTimePicker's own custom format so it can be restored after SetControlText
        /// blanks the display with a single-space format.
        /// </summary>
        Dictionary<System.Windows.Forms.Control, string> _customFormats = new Dictionary<System.Windows.Forms.Control, string>();
        ToolTip _inputErrorToolTip = null;
        private Color _focusColor = Color.FromArgb(225, 255, 225);
        private Color _errorColor = Color.Yellow;
        /// <summary>
        /// Static, so the last entered input name is shared across every ControlLayoutPanel
        /// instance in the process.
        /// </summary>
        public static string SelectedControlName = null;
        public event EditSelectedHandler OnEditSelected;

        /// <summary>
        /// Without a panel, HostPanel must be assigned before any method that adds or looks up
        /// controls.
        /// </summary>
        public ControlLayoutPanel() : this(null) { }

        /// <summary>
        /// Any controls already on the given panel are removed, so this class owns the panel's
        /// whole contents.
        /// </summary>
        public ControlLayoutPanel(Panel panel)
        {
            if (panel != null) panel.Controls.Clear();

            _panelContainer = panel;

            // One tooltip component serves every error message; SetError attaches text per control
            // and ClearErrors removes all of it.
            _inputErrorToolTip = new ToolTip();
            _inputErrorToolTip.AutomaticDelay = 250; // milliseconds
            _inputErrorToolTip.IsBalloon = true;     // tool tip is bubble-style rather than boxed
            _inputErrorToolTip.ShowAlways = false;
        }

        public System.Windows.Forms.Panel HostPanel
        {
            get { return _panelContainer; }
            set { _panelContainer = value; }
        }

        public int DefaultControlWidth
        {
            get { return _controlWidth; }
            set { _controlWidth = value; }
        }

        public int DefaultLabelHeight
        {
            get { return _DEFAULT_LABEL_HEIGHT; }
        }

        public Color FocusColor
        {
            get { return _focusColor; }
            set { _focusColor = value; }
        }

        public Color ErrorColor
        {
            get { return _errorColor; }
            set { _errorColor = value; }
        }

        public List<Control> InputControls
        {
            get { return _inputControlList; }
        }

        public int TabIndex
        {
            get { return _tabIndex; }
        }

        /// <summary>
        /// Empties the panel and forgets inputs, errors and date formats, so CreateControl can
        /// rebuild the layout with tab indexes starting again at 0.
        /// </summary>
        public void Reset()
        {
            _panelContainer.Controls.Clear();
            _inputControlList.Clear();
            _inputErrorMessages.Clear();
            _customFormats.Clear();
            _tabIndex = 0;
        }


        /// <summary>
        /// Adds an optional label and one input at the given coordinates and returns the input's
        /// height, which depends on its type and font, so a caller can place the next row below it.
        /// </summary>
        public int CreateControl(ControlDefinition cd)
        {
            // set up the label object
            if (cd.labelX != -1 && cd.labelY != -1)
            {
                Label label = new Label();
                label.Name = cd.labelName;
                label.Text = cd.labelText;
                label.Tag = cd.labelTag;
                if (cd.labelFont != null) label.Font = cd.labelFont;
                if (cd.labelForeColor != null) label.ForeColor = cd.labelForeColor;
                if (cd.labelBackColor != null) label.BackColor = cd.labelBackColor;
                // AutoSize is off so the fixed width and height set below hold whatever the text
                // length.
                label.AutoSize = false;
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.TabIndex = _tabIndex++;
                label.Location = new Point(cd.labelX, cd.labelY);
                label.Size = new Size(_controlWidth, _DEFAULT_LABEL_HEIGHT);
                _panelContainer.Controls.Add(label);
            }

            // set up the input control object
            Control inputControl = null;
            bool validInput = true;
            switch (cd.inputType)
            {
                case ControlType.TextBox:
                    TextBox textBox = new TextBox();
                    inputControl = textBox;
                    if (cd.inputMaxLength > 0) textBox.MaxLength = cd.inputMaxLength;
                    break;

                case ControlType.MaskedTextBox:
                    MaskedTextBox maskedTextBox = new MaskedTextBox();
                    inputControl = maskedTextBox;
                    // inputExtra must hold the mask as a string here; any other type makes the
                    // cast throw InvalidCastException.
                    maskedTextBox.Mask = (string)cd.inputExtra;
                    maskedTextBox.PromptChar = '_';
                    // IncludeLiterals makes Text return the mask's literal characters along with
                    // the typed ones, but not prompt characters.
                    maskedTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
                    maskedTextBox.RejectInputOnFirstFailure = true;
                    maskedTextBox.SkipLiterals = true;
                    maskedTextBox.AllowPromptAsInput = false;
                    maskedTextBox.BeepOnError = true;
                    // Overwrite mode together with SkipLiterals lets typing move past fixed
                    // separators in the mask.
                    maskedTextBox.InsertKeyMode = InsertKeyMode.Overwrite;
                    maskedTextBox.ResetOnPrompt = true;
                    maskedTextBox.ResetOnSpace = true;
                    break;

                case ControlType.ComboBox:
                case ControlType.ComboBoxList:
                    ComboBox comboBox = new ComboBox();
                    inputControl = comboBox;
                    // ComboBoxList uses DropDownList, so the user can only pick an existing item,
                    // not type free text.
                    if (cd.inputType == ControlType.ComboBox)
                        comboBox.DropDownStyle = ComboBoxStyle.DropDown;  // Text property can be updated externally
                    else
                        comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Items show alphabetically by display text rather than in array order.
                    comboBox.Sorted = true;
                    if (cd.inputMaxLength > 0) comboBox.MaxLength = cd.inputMaxLength;
                    if (cd.inputExtra != null)
                    {
                        // BeginUpdate and EndUpdate suppress repainting while the whole array is
                        // added.
                        comboBox.BeginUpdate();
                        // An inputExtra of any other type adds no items.
                        if (cd.inputExtra is string[])
                            comboBox.Items.AddRange((string[])cd.inputExtra);
                        else if (cd.inputExtra is ControlItem[])
                            comboBox.Items.AddRange((ControlItem[])cd.inputExtra);  // ControlItem can be sorted
                        comboBox.EndUpdate();
                        // Leaves no item selected, so the box starts empty.
                        comboBox.SelectedIndex = -1;
                    }
                    break;

                case ControlType.NumericUpDown:
                    NumericUpDown numericUpDown = new NumericUpDown();
                    inputControl = numericUpDown;
                    numericUpDown.UpDownAlign = LeftRightAlignment.Right;
                    numericUpDown.TextAlign = HorizontalAlignment.Right;
                    numericUpDown.Minimum = 0;
                    numericUpDown.Maximum = 99;
                    numericUpDown.Value = 0;
                    numericUpDown.Increment = 1;
                    numericUpDown.InterceptArrowKeys = true;
                    // Keeps the NumericUpDown out of InputControls, although it is still added to
                    // the panel with Enter and Leave handlers.
                    validInput = false;
                    break;

                case ControlType.DateTimePicker:
                    DateTimePicker dateTimePicker = new DateTimePicker();
                    inputControl = dateTimePicker;
                    // ShowCheckBox makes Checked the "has a date" flag that GetControlText reads
                    // and ResetControls and SetControlText clear.
                    dateTimePicker.ShowCheckBox = true;
                    if (cd.inputExtra != null)
                    {
                        dateTimePicker.Format = DateTimePickerFormat.Custom;
                        dateTimePicker.CustomFormat = (string)cd.inputExtra;
                        // Stored per picker so inputControl_ValueChanged can put it back after the
                        // blank format.
                        _customFormats[dateTimePicker] = dateTimePicker.CustomFormat;
                    }
                    else
                        dateTimePicker.Format = DateTimePickerFormat.Short;
                    dateTimePicker.ValueChanged += new EventHandler(this.inputControl_ValueChanged);
                    dateTimePicker.GotFocus += new EventHandler(this.dtp_GotFocus);
                    break;
            }

            inputControl.Text = "";
            inputControl.Name = cd.inputName;
            inputControl.Tag = cd.inputTag;
            if (cd.inputFont != null) inputControl.Font = cd.inputFont;
            if (cd.inputForeColor != null) inputControl.ForeColor = cd.inputForeColor;
            if (cd.inputBackColor != null) inputControl.BackColor = cd.inputBackColor;

            inputControl.TabIndex = _tabIndex++;
            inputControl.Location = new Point(cd.inputX, cd.inputY);
            // Only the width is forced to DefaultControlWidth; the height stays the control's own
            // default.
            inputControl.Size = new Size(_controlWidth, inputControl.Height);
            // Adds Right to the default Top and Left anchors, so the input stretches when the
            // panel widens.
            if (cd.inputAnchorRight) inputControl.Anchor |= AnchorStyles.Right;
            inputControl.Enter += new EventHandler(this.inputControl_Enter);
            inputControl.Leave += new EventHandler(this.inputControl_Leave);
            _panelContainer.Controls.Add(inputControl);
            // The control is on the panel whether or not it is listed here.
            if (validInput) _inputControlList.Add(inputControl);

            // Disabling and hiding happen after the input is added and listed, so it is still in
            // InputControls and can be found by name.
            if (!cd.inputEnabled)
            {
                inputControl.Enabled = false;
            }

            if (!cd.inputVisible)
            {
                inputControl.Visible = false;
            }

            return inputControl.Height;
        }

        /// <summary>
        /// Ticks the picker's checkbox so a date shows, then sends a Right arrow key press;
        /// SendKeys goes to whichever control has focus at that moment.
        /// </summary>
        private void dtp_GotFocus(object sender, EventArgs e)
        {
            DateTimePicker dtp = (DateTimePicker)sender;
            dtp.Checked = true;       // show text when control user tabs/clicks into control
            System.Windows.Forms.SendKeys.Send("{RIGHT}");
        }

        /// <summary>
        /// When an input control receives focus, change background color
        /// unless control has an error
        /// </summary>
        private void inputControl_Enter(object sender, EventArgs e)
        {
            Control inputControl = (Control)sender;
            if (!_inputErrorMessages.ContainsKey(inputControl))
                inputControl.BackColor = _focusColor;
            ControlLayoutPanel.SelectedControlName = inputControl.Name;  // keep track of which control for unconditional edits
            // notify subscriber of selection
            if (OnEditSelected != null)
            {
                // Subscribers run synchronously inside the Enter event, after the color change and
                // the static name update.
                EditSelectedEventArgs args = new EditSelectedEventArgs();
                args.ControlName = inputControl.Name;
                OnEditSelected(this, args); // Notify subscribers
            }
        }

        /// <summary>
        /// When an input control looses focus, change background color
        /// unless control has an error
        /// </summary>
        private void inputControl_Leave(object sender, EventArgs e)
        {
            // Resets to SystemColors.Window whatever inputBackColor the control was created with.
            Control inputControl = (Control)sender;
            if (!_inputErrorMessages.ContainsKey(inputControl))
                inputControl.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// When an input control changes value restore formatting
        /// </summary>
        private void inputControl_ValueChanged(object sender, EventArgs e)
        {
            // Only date pickers are wired to this handler; SetControlText also calls it directly.
            if (sender is DateTimePicker)
            {
                DateTimePicker dtp = (DateTimePicker)sender;
                // " " is the marker SetControlText uses for an empty date; once the user picks a
                // value, the picker's custom format, or else the normal short format, is restored.
                if (dtp.CustomFormat == " ")
                {
                    // For example, a picker created with format "dd/MM/yyyy" and blanked by
                    // SetControlText has CustomFormat " "; its next value change puts "dd/MM/yyyy"
                    // back, while a picker without a stored format switches to Short.
                    if (_customFormats.ContainsKey(dtp))
                        dtp.CustomFormat = _customFormats[dtp];
                    else
                        dtp.Format = DateTimePickerFormat.Short;
                }
            }
        }

        /// <summary>
        /// <para>
        /// ClearErrors() will clear any errors from the form.  When
        /// a subclass inits using InitControls, this method should be called
        /// to ensure there are no errors.
        /// </para>
        /// </summary>
        public void ClearErrors()
        {
            // Every control with an error returns to SystemColors.Window, including one that
            // currently has focus.
            foreach (KeyValuePair<Control, string> kvp in _inputErrorMessages)
                kvp.Key.BackColor = SystemColors.Window;
            _inputErrorToolTip.RemoveAll();
            _inputErrorMessages.Clear();
        }

        /// <summary>
        /// Sets an error message on any control
        /// </summary>
        public void SetError(Control inputControl, string message)
        {
            // Works on any control, listed or not. Dictionary.Add throws ArgumentException when
            // the control already has an error, so ClearErrors must run between validation passes.
            _inputErrorMessages.Add(inputControl, message);
            inputControl.BackColor = _errorColor;
            _inputErrorToolTip.SetToolTip(inputControl, _inputErrorMessages[inputControl]);
        }

        /// <summary>
        /// SetNextControl() will place the focus on the next control
        /// in the tab order of the host's child controls.
        /// Supply the name after which the search should start.
        /// </summary>
        /// <returns>Name of the control that now has focus</returns>
        public string SetNextControl(string name)
        {
            Control inputControl = GetControl(name);
            // Searches forward through tab stops among the panel's direct children only, without
            // wrapping; labels cannot take focus, so the search lands on inputs.
            _panelContainer.SelectNextControl(inputControl, true, true, false, false);
            // Scrolls the focused control into view for a scrolled panel; an empty string means no
            // direct child reports Focused.
            foreach (Control c in _panelContainer.Controls)
            {
                if (c.Focused)
                {
                    _panelContainer.ScrollControlIntoView(c);
                    return c.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Return a control from the panel by name
        /// </summary>
        public Control GetControl(string name)
        {
            // Looks only at direct children by Name, matching without regard to case and taking
            // the first match.
            if (_panelContainer.Controls.ContainsKey(name))
                return _panelContainer.Controls[name];
            else
                return null;
        }

        /// <summary>
        /// Return the text from a control from the panel by name
        /// </summary>
        public string GetControlText(string name)
        {
            // An unchecked picker returns the marker "*nc*" instead of its text; an unknown name
            // returns null.
            if (_panelContainer.Controls.ContainsKey(name))
            {
                Control control = _panelContainer.Controls[name];
                if (control is DateTimePicker)
                {
                    if (((DateTimePicker)control).Checked)
                        return ((DateTimePicker)control).Text;
                    else
                        return "*nc*";
                }
                else
                    return control.Text;
            }
            else
                return null;
        }

        /// <summary>
        /// Set the text in a control from the panel by name
        /// </summary>
        public void SetControlText(string name, string value)
        {
            // An unknown name is ignored.
            if (_panelContainer.Controls.ContainsKey(name))
            {
                Control control = _panelContainer.Controls[name];
                if (control is ComboBox)
                {
                    ComboBox comboBox = (ComboBox)control;
                    // Selects the first item whose display text matches value ignoring case; with
                    // no match the selection stays as it was, even for an editable ComboBox.
                    foreach (object o in comboBox.Items)
                    {
                        string s = o.ToString();
                        if (string.Equals(s, value, StringComparison.CurrentCultureIgnoreCase))
                        {
                            comboBox.SelectedItem = o;
                            break;
                        }
                    }
                }
                else if (control is DateTimePicker)
                {
                    DateTimePicker dtp = (DateTimePicker)control;
                    DateTime dtpDate;
                    // Text that does not parse, or a date before the picker's MinDate, blanks the
                    // picker; for example "" fails TryParse and leaves it unchecked and showing
                    // nothing.
                    if (!DateTime.TryParse(value, out dtpDate) || dtpDate < ((DateTimePicker)control).MinDate)
                    {
                        dtp.Format = DateTimePickerFormat.Custom;
                        dtp.CustomFormat = " ";  // display as no date
                        dtp.Checked = false;    // initial to no date
                    }
                    else
                    {
                        dtp.Value = dtpDate;
                        dtp.Checked = true;
                        inputControl_ValueChanged(dtp, EventArgs.Empty);  // restores the format when the date is unchanged
                    }
                }
                else
                    control.Text = value;
            }
        }

        /// <summary>
        /// Clears errors first so no error color survives, empties each text, masked, combo and
        /// date input, and focuses the first of them in panel order, which is creation order.
        /// NumericUpDown values and labels are left unchanged.
        /// </summary>
        public void ResetControls()
        {
            ClearErrors();
            if (_panelContainer != null)
            {
                Control first = null;  // focus on this field when done
                foreach (Control control in _panelContainer.Controls)
                {
                    // MaskedTextBox derives from TextBoxBase rather than TextBox, so this branch
                    // does not catch it.
                    if (control is TextBox)
                    {
                        ((TextBox)control).Text = "";
                        if (first == null) first = control;
                    }
                    else if (control is ComboBox)
                    {
                        ((ComboBox)control).SelectedItem = null;
                        ((ComboBox)control).ResetText();  // show as empty
                        if (first == null) first = control;
                    }
                    else if (control is MaskedTextBox)
                    {
                        ((MaskedTextBox)control).Text = "";
                        if (first == null) first = control;
                    }
                    else if (control is DateTimePicker)
                    {
                        ((DateTimePicker)control).Value = DateTime.Now;
                        ((DateTimePicker)control).Checked = false;  // show as empty
                        if (first == null) first = control;
                    }
                }
                if (first != null) first.Focus();
            }
        }
    }

}
