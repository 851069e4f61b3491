using System;
using System.Windows.Forms;

namespace SymeZa.WebControls.Design.NormeLor
{
	/// <summary>
	/// The dialog the designer's "Edit Templates" opens for a menu: the menu's item templates by ID,
	/// a template added under the ID typed (an ID already there is not added twice) and the selected
	/// one removed. Each change is made on the menu at once, and the designer's view is refreshed.
	/// </summary>
	internal class NormeLorTemplatesEditorDialog : Form
	{
		private SymeZa.WebControls.NormeLor _menu;
		private NormeLorDesigner _designer;
		private ListBox templates = new ListBox();
		private TextBox templateId = new TextBox();

		public NormeLorTemplatesEditorDialog(SymeZa.WebControls.NormeLor menu, NormeLorDesigner designer)
		{
			_menu = menu;
			_designer = designer;
			Text = "Item templates";
			ClientSize = new System.Drawing.Size(300, 260);
			templates.Name = "templates";
			templates.SetBounds(8, 8, 200, 212);
			templateId.Name = "templateId";
			templateId.SetBounds(8, 228, 200, 20);
			Controls.Add(templates);
			Controls.Add(templateId);
			AddButton("add", "&Add", 8).Click += new EventHandler(OnAdd);
			AddButton("remove", "&Remove", 40).Click += new EventHandler(OnRemove);
			Button close = AddButton("close", "Close", 226);
			close.DialogResult = DialogResult.OK;
			AcceptButton = close;
			ListTemplates();
		}

		private Button AddButton(string name, string text, int top)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.SetBounds(216, top, 76, 24);
			Controls.Add(button);
			return button;
		}

		private void ListTemplates()
		{
			templates.Items.Clear();
			for (int i = 0; i < _menu.MenuTemplates.Count; i++)
			{
				templates.Items.Add(_menu.MenuTemplates[i].ID);
			}
		}

		private void OnAdd(object sender, EventArgs e)
		{
			string id = templateId.Text.Trim();
			if (id.Length == 0 || _menu.MenuTemplates.IndexOf(id) != -1)
			{
				return;
			}
			MenuTemplate template = new MenuTemplate();
			template.ID = id;
			_menu.MenuTemplates.Add(template);
			Changed();
		}

		private void OnRemove(object sender, EventArgs e)
		{
			if (templates.SelectedIndex < 0)
			{
				return;
			}
			_menu.MenuTemplates.Remove(_menu.MenuTemplates[templates.SelectedIndex]);
			Changed();
		}

		private void Changed()
		{
			ListTemplates();
			_designer.UpdateDesignTimeHtml();
		}
	}
}
