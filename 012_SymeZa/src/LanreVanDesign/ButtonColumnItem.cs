/*
 * Mirrors a grid button column's settings for design-time editing. LoadColumnInfo copies the
 * command name, text, data text field, format string and button type from the runtime column into
 * private fields, and then refreshes the display text. The property setters change only these
 * copies, and SaveColumnInfo writes them back to the runtime column. GetTemplateColumn turns the
 * same fields into a template column whose item template is markup for a single button.
 */
using System.Windows.Forms;

using System.Web.UI.Design.WebControls;
using SymeZa.WebControls;

namespace SymeZa.LanreVanDesign
{
	internal class ButtonColumnItem : ColumnItem
	{
		private string _buttonDataTextField;
		private string _buttonDataTextFormatString;
		private string _buttonText;
		private SymeZa.WebControls.GridButtonColumnType _buttonType;
		private string _command;

		public ButtonColumnItem(SymeZa.WebControls.GridButtonColumn runtimeColumn):base (runtimeColumn,BoundType.Button)
		{
		}

		/// <summary>
		/// Falls back to a fixed label when the button text is null or empty, so a column with text
		/// "Delete" gets the header "Delete".
		/// </summary>
		protected override string GetDefaultHeaderText() 
		{
			if (_buttonText != null && _buttonText.Length != 0)
				return _buttonText;
			return "Button Column";
		}

		public override bool CanBeTempletized
		{
			get { return true; }
		}

		public override SymeZa.WebControls.GridTemplateColumn GetTemplateColumn(SymeZa.WebControls.LanreVan LanreVan)
		{
			GridTemplateColumn newCol = base.GetTemplateColumn(LanreVan);
			// contsruct templates
			System.Text.StringBuilder tempStr = new System.Text.StringBuilder();
			// Any button type other than LinkButton produces a plain Button tag.
			string buttonTag = (_buttonType == GridButtonColumnType.LinkButton) ? "LinkButton" : "Button";
			tempStr.Append("<asp:");
			tempStr.Append(buttonTag);
			tempStr.Append(" runat=\"server\"");

			// A data text field takes priority over static text. With field "Name" and format
			// "{0:C}", the tag gets Text='<%# DataBinder.Eval(Container, "DataItem.Name", "{0:C}")
			// %>'.
			if (_buttonDataTextField.Length > 0)
			{
				tempStr.Append(" Text='<%# DataBinder.Eval(Container, \"DataItem.");
				tempStr.Append(_buttonDataTextField);
				tempStr.Append("\"");
				if (_buttonDataTextFormatString.Length > 0)
				{
					tempStr.Append(", \"");
					tempStr.Append(_buttonDataTextFormatString);
					tempStr.Append("\"");
				}
				tempStr.Append(") %>'");
			}
			else
			{
				tempStr.Append(" Text=\"");
				tempStr.Append(_buttonText);
				tempStr.Append("\"");
			}
				
			tempStr.Append(" CommandName=\"");
			tempStr.Append(_command);
			tempStr.Append("\"");
			// Clicking a generated button never triggers page validation.
			tempStr.Append(" CausesValidation=\"false\"></asp:");
			tempStr.Append(buttonTag);
			tempStr.Append(">");
			// assign
			newCol.ItemTemplate = GetTemplate(LanreVan,tempStr.ToString());
			return newCol;
		}
	
		public override void LoadColumnInfo()
		{
			base.LoadColumnInfo ();

 			// The cast requires the runtime column to be a GridButtonColumn, which the
 			// constructor's parameter type ensures.
 			SymeZa.WebControls.GridButtonColumn buttonCol = (SymeZa.WebControls.GridButtonColumn)this.RuntimeColumn;
			_command = buttonCol.CommandName;
			_buttonText = buttonCol.Text;
			_buttonDataTextField = buttonCol.DataTextField;
			_buttonDataTextFormatString = buttonCol.DataTextFormatString;
			_buttonType = buttonCol.ButtonType;

			UpdateDisplayText();
		}
	
		public override void SaveColumnInfo() 
		{
			base.SaveColumnInfo ();
			
			SymeZa.WebControls.GridButtonColumn buttonCol = (SymeZa.WebControls.GridButtonColumn)this.RuntimeColumn;
			buttonCol.CommandName = _command;
			buttonCol.Text = _buttonText;
			buttonCol.DataTextField = _buttonDataTextField;
			buttonCol.DataTextFormatString = _buttonDataTextFormatString;
			buttonCol.ButtonType = _buttonType;
		}
	
		public string ButtonDataTextField 
		{
			get {
				return _buttonDataTextField;
			}
			set {
				_buttonDataTextField = value;
			}
		}
	
		public string ButtonDataTextFormatString 
		{
			get {
				return _buttonDataTextFormatString;
			}
			set {
				_buttonDataTextFormatString = value;
			}
		}

		public string ButtonText 
		{
			get {
				return _buttonText;
			}
			set {
				_buttonText = value;
				// Only this setter refreshes the display text. The other setters just store their
				// value until SaveColumnInfo runs.
				UpdateDisplayText();
			}
		}
	
		public SymeZa.WebControls.GridButtonColumnType ButtonType 
		{
			get {
				return _buttonType;
			}
			set {
				_buttonType = value;
			}
		}
	
		public string Command 
		{
			get {
				return _command;
			}
			set {
				_command = value;
			}
		}

	}
}
