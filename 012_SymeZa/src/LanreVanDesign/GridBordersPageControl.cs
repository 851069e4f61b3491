/*
 * A property page for editing the border settings of the object returned by
 * GridEditor.CurrEditObject. LoadComponent copies cell padding, cell spacing, grid lines, border
 * color and border width from that object into the controls. SaveComponent parses the controls
 * back into the object. When a value fails to parse, SaveComponent writes the stored value back
 * into its control. Change events from the controls mark the editor dirty, except while GridEditor
 * reports that it is loading.
 */
namespace SymeZa.LanreVanDesign {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using SymeZa;
	using SymeZa.WebControls;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel.Design;

	[ToolboxItem(false)]
	internal class GridBordersPageControl : GridPropertyPageControlBase {
		internal ColorComboBox borderColorCombo;
		internal System.Windows.Forms.Button borderColorPickerButton;
		internal UnitControl borderWidthUnit;
		internal NumberEdit cellPaddingEdit;
		internal NumberEdit cellSpacingEdit;
		internal ComboBox gridLinesCombo;
		internal GroupLabel label1;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label3;
		internal GroupLabel label4;
		internal System.Windows.Forms.Label label5;
		internal System.Windows.Forms.Label label6;
		internal System.Windows.Forms.Label label7;
        private System.ComponentModel.Container components = null;

		public GridBordersPageControl() {
			InitializeComponent();
			// No grid-lines item is selected at first, so SaveComponent leaves GridLines unchanged
			// until a value is loaded or picked.
			gridLinesCombo.SelectedIndex = -1;
		}
        protected override void Dispose(bool disposing) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		public override void LoadComponent() {
			EditObject editObject = GridEditor.CurrEditObject;

			// A value of -1 means unset, and the box keeps its current text.
			int cp = editObject.CellPadding;
			if (cp != -1) {
				this.cellPaddingEdit.Text = cp.ToString();
			}
			int cs = editObject.CellSpacing;
			if (cs != -1) {
				this.cellSpacingEdit.Text = cs.ToString();
			}
			// The combo items are Horizontal, Vertical, Both and None, so None maps to index 3.
			// This switch and the one in SaveComponent must follow the order of that Items list.
			switch (editObject.GridLines) {
				case GridLines.None:
					gridLinesCombo.SelectedIndex = 3;
					break;
				case GridLines.Horizontal:
					gridLinesCombo.SelectedIndex = 0;
					break;
				case GridLines.Vertical:
					gridLinesCombo.SelectedIndex = 1;
					break;
				case GridLines.Both:
					gridLinesCombo.SelectedIndex = 2;
					break;
			}

			// The color is stored in the combo as an HTML color string and is read back with
			// ColorTranslator.FromHtml.
			borderColorCombo.Color = ColorTranslator.ToHtml(editObject.BorderColor);
			borderWidthUnit.Value = editObject.BorderWidth.ToString();
		}

		public override void SaveComponent() {
			EditObject editObject = GridEditor.CurrEditObject;
			
			// Empty text saves -1 (unset). Text that Int32.Parse rejects, such as "99999999999"
			// (too large for an int), lands in the catch, which shows the stored value again or
			// clears the box.
			try {
				string s = cellPaddingEdit.Text.Trim();
				if (s.Length != 0) {
					editObject.CellPadding = Int32.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				} else {
					editObject.CellPadding = -1;
				}
			}
			catch (Exception) {
				if (editObject.CellPadding != -1) {
					cellPaddingEdit.Text = editObject.CellPadding.ToString();
				} else {
					cellPaddingEdit.Clear();
				}
			}
			try {
				string s = cellSpacingEdit.Text.Trim();
				if (s.Length != 0) {
					editObject.CellSpacing = Int32.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				} else {
					editObject.CellSpacing = -1;
				}
			}
			catch (Exception) {
				if (editObject.CellSpacing != -1) {
					cellSpacingEdit.Text = editObject.CellSpacing.ToString();
				} else {
					cellSpacingEdit.Clear();
				}
			}

			// Index -1 matches no case, which leaves GridLines as it was.
			switch (gridLinesCombo.SelectedIndex) {
				case 0:
					editObject.GridLines = GridLines.Horizontal;
					break;
				case 1:
					editObject.GridLines = GridLines.Vertical;
					break;
				case 2:
					editObject.GridLines = GridLines.Both;
					break;
				case 3:
					editObject.GridLines = GridLines.None;
					break;
			}

			try {
				string s = borderColorCombo.Color;
				editObject.BorderColor = ColorTranslator.FromHtml(s);
			}
			catch (Exception) {
				borderColorCombo.Color = ColorTranslator.ToHtml(editObject.BorderColor);
			}

			try {
				string s = borderWidthUnit.Value;
				// A null unit value saves Unit.Empty instead of calling Unit.Parse.
				Unit u = Unit.Empty;
				if (s != null) {
					u = Unit.Parse(s);
				}
				editObject.BorderWidth = u;
			}
			catch (Exception) {
				borderWidthUnit.Value = editObject.BorderWidth.ToString();
			}
		}

		#region Designer generated code
		private void InitializeComponent() {
			this.label1 = new SymeZa.LanreVanDesign.GroupLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.cellPaddingEdit = new SymeZa.LanreVanDesign.NumberEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.cellSpacingEdit = new SymeZa.LanreVanDesign.NumberEdit();
			this.label4 = new SymeZa.LanreVanDesign.GroupLabel();
			this.label5 = new System.Windows.Forms.Label();
			this.gridLinesCombo = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.borderColorCombo = new SymeZa.LanreVanDesign.ColorComboBox();
			this.borderColorPickerButton = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.borderWidthUnit = new SymeZa.LanreVanDesign.UnitControl();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Cell margins";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 14);
			this.label2.TabIndex = 1;
			this.label2.Text = "Cell &padding";
			// 
			// cellPaddingEdit
			// 
			this.cellPaddingEdit.AllowDecimal = false;
			this.cellPaddingEdit.AllowNegative = false;
			this.cellPaddingEdit.Location = new System.Drawing.Point(12, 40);
			this.cellPaddingEdit.Name = "cellPaddingEdit";
			this.cellPaddingEdit.Size = new System.Drawing.Size(70, 20);
			this.cellPaddingEdit.TabIndex = 2;
			this.cellPaddingEdit.Text = "";
			this.cellPaddingEdit.TextChanged += new System.EventHandler(this.OnBordersChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(160, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 14);
			this.label3.TabIndex = 3;
			this.label3.Text = "Cell &spacing";
			// 
			// cellSpacingEdit
			// 
			this.cellSpacingEdit.AllowDecimal = false;
			this.cellSpacingEdit.AllowNegative = false;
			this.cellSpacingEdit.Location = new System.Drawing.Point(160, 40);
			this.cellSpacingEdit.Name = "cellSpacingEdit";
			this.cellSpacingEdit.Size = new System.Drawing.Size(70, 20);
			this.cellSpacingEdit.TabIndex = 4;
			this.cellSpacingEdit.Text = "";
			this.cellSpacingEdit.TextChanged += new System.EventHandler(this.OnBordersChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(4, 70);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(300, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Border lines";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 90);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(150, 14);
			this.label5.TabIndex = 6;
			this.label5.Text = "&Grid lines:";
			// 
			// gridLinesCombo
			// 
			this.gridLinesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gridLinesCombo.Items.AddRange(new object[] {
																"Horizontal",
																"Vertical",
																"Both",
																"None"});
			this.gridLinesCombo.Location = new System.Drawing.Point(12, 106);
			this.gridLinesCombo.Name = "gridLinesCombo";
			this.gridLinesCombo.Size = new System.Drawing.Size(140, 21);
			this.gridLinesCombo.TabIndex = 7;
			this.gridLinesCombo.SelectedIndexChanged += new System.EventHandler(this.OnBordersChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 134);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(150, 14);
			this.label6.TabIndex = 8;
			this.label6.Text = "Border &color:";
			// 
			// borderColorCombo
			// 
			this.borderColorCombo.Color = "";
			this.borderColorCombo.Location = new System.Drawing.Point(12, 150);
			this.borderColorCombo.Name = "borderColorCombo";
			this.borderColorCombo.Size = new System.Drawing.Size(140, 21);
			this.borderColorCombo.TabIndex = 9;
			this.borderColorCombo.SelectedIndexChanged += new System.EventHandler(this.OnBordersChanged);
			// 
			// borderColorPickerButton
			// 
			this.borderColorPickerButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.borderColorPickerButton.Location = new System.Drawing.Point(156, 
				149);
			this.borderColorPickerButton.Name = "borderColorPickerButton";
			this.borderColorPickerButton.Size = new System.Drawing.Size(24, 22);
			this.borderColorPickerButton.TabIndex = 10;
			this.borderColorPickerButton.Text = "...";
			this.borderColorPickerButton.Click += new System.EventHandler(this.OnClickColorPicker);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(12, 178);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(150, 14);
			this.label7.TabIndex = 11;
			this.label7.Text = "Border &width:";
			// 
			// borderWidthUnit
			// 
			this.borderWidthUnit.AllowNegativeValues = false;
			this.borderWidthUnit.AllowNonUnitValues = false;
			this.borderWidthUnit.AllowPercentValues = false;
			this.borderWidthUnit.DefaultUnit = SymeZa.LanreVanDesign.UnitControl.DefaultUnitKind.Pixel;
			this.borderWidthUnit.Location = new System.Drawing.Point(12, 194);
			this.borderWidthUnit.MaxValue = 65535;
			this.borderWidthUnit.MinValue = 0;
			this.borderWidthUnit.Name = "borderWidthUnit";
			this.borderWidthUnit.Size = new System.Drawing.Size(102, 22);
			this.borderWidthUnit.TabIndex = 12;
			this.borderWidthUnit.ValidateMinMax = false;
			this.borderWidthUnit.Value = null;
			this.borderWidthUnit.Changed += new System.EventHandler(this.OnBordersChanged);
			// 
			// GridBordersPageControl
			// 
			this.Controls.Add(this.borderWidthUnit);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.borderColorPickerButton);
			this.Controls.Add(this.borderColorCombo);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.gridLinesCombo);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cellSpacingEdit);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cellPaddingEdit);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "GridBordersPageControl";
			this.Size = new System.Drawing.Size(320, 256);
			this.Load += new System.EventHandler(this.GridBordersPageControl_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void OnBordersChanged(object source, EventArgs e) {
			// Skipping this while LoadComponent fills the controls stops loaded values from being
			// treated as user edits.
			if (GridEditor.IsLoading()) {
				return;
			}
			GridEditor.SetDirty();
		}

		private void OnClickColorPicker(object source, EventArgs e) {
			string initialColor = this.borderColorCombo.Color;
			initialColor = System.Web.UI.Design.ColorBuilder.BuildColor(GridEditor.ComponentToEdit, this, initialColor);
			// A null result leaves the combo's color as it was.
			if (initialColor != null) {
				this.borderColorCombo.Color = initialColor;
				// Called directly so that a color chosen in the dialog marks the editor dirty in
				// the same way a combo change does.
				OnBordersChanged(this.borderColorCombo, System.EventArgs.Empty);
			}
		}

		private void GridBordersPageControl_Load(object sender, System.EventArgs e) {
		
		}
	}
}
