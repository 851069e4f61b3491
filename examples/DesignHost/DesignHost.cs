// The host's part of the library's design-time jobs, in place of Visual Studio's Web Forms
// designer. Each control is put on a System.ComponentModel.Design.DesignSurface whose services are
// the ones the design-time code asks for: the designer host (transactions), the component change
// service, the container, and Visual Studio's DTE (the stand-in of stubs/DTE, given for the type of
// the DTE's CLSID as the environment gives it). Each job is then worked as a user would work it,
// the host clicking a dialog's controls by their names, and what it did is printed. Mono makes no
// Web Forms control designer (see Host.Place), so there the jobs of the grid's, the menu's, the
// window manager's and the spell checker's designers stop once the control is placed.
//   xvfb-run -a mono examples/DesignHost/bin/DesignHost.exe
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web.UI.Design;
using System.Windows.Forms;
using IWindowsFormsEditorService = System.Windows.Forms.Design.IWindowsFormsEditorService;
using SymeZa.WebControls;
using SymeZa.WebControls.Design;
using MenuItem = SymeZa.WebControls.MenuItem;

namespace DesignHost
{
	public static class Program
	{
		public static int Main()
		{
			using (Host host = new Host(Path.GetFullPath("."), "http://localhost/Site/"))
			{
				Print("Grid property builder", Jobs.GridPropertyBuilder(host));
				Print("Menu designer", Jobs.MenuDesigner(host));
				Print("Tree node editor", Jobs.TreeEditor(host, "ok"));
				Print("Window manager designer", Jobs.WindowManagerDesigner(host));
				Print("Spell checker designers", Jobs.SpellDesigners(host));
				Print("Project folder and URL", Jobs.ProjectFolderAndUrl(host));
			}
			return 0;
		}

		private static void Print(string job, string result)
		{
			Console.WriteLine("== " + job);
			Console.WriteLine(result);
		}
	}

	/// <summary>
	/// The jobs, each on its own controls of the host's surface; each gives what it did.
	/// </summary>
	public static class Jobs
	{
		/// <summary>
		/// The grid's designer opens the property builder (its verb); the user edits it there.
		/// </summary>
		public static string GridPropertyBuilder(Host host)
		{
			LanreVan grid = new LanreVan();
			string refusal;
			IDesigner designer = host.Place(grid, "LanreVan1", out refusal);
			if (designer == null)
			{
				return "grid placed; " + refusal;
			}
			designer.Verbs[0].Invoke();
			return "columns: " + grid.Columns.Count + ", page size: " + grid.PageSize + ", changes reported: " + String.Join(" ", host.Changes.ToArray());
		}

		/// <summary>
		/// The menu's designer gives its design-time HTML and opens its item editor.
		/// </summary>
		public static string MenuDesigner(Host host)
		{
			NormeLor menu = new NormeLor();
			menu.RootGroup = new MenuGroup(menu);
			foreach (string text in new string[] { "Home", "News" })
			{
				MenuItem item = new MenuItem();
				item.Text = text;
				menu.RootGroup.AddItem(item);
			}
			string refusal;
			IDesigner designer = host.Place(menu, "NormeLor1", out refusal);
			if (designer == null)
			{
				return "menu placed; " + refusal;
			}
			string html = ((ControlDesigner)designer).GetDesignTimeHtml();
			foreach (DesignerActionList actions in ((ControlDesigner)designer).ActionLists)
			{
				foreach (DesignerActionItem action in actions.GetSortedActionItems())
				{
					if (action is DesignerActionMethodItem && ((DesignerActionMethodItem)action).MemberName == "EditMenuItems")
					{
						((DesignerActionMethodItem)action).Invoke();
					}
				}
			}
			return "design-time HTML: " + html + Environment.NewLine + "items: " + menu.RootGroup.Items.Count;
		}

		/// <summary>
		/// The tree's component editor opens on a tree with one node; the user adds a node and
		/// presses the button named (ok or cancel).
		/// </summary>
		public static string TreeEditor(Host host, string button)
		{
			JaltaTor tree = new JaltaTor();
			tree.Nodes.Add(new RadTreeNode("Home"));
			string refusal;
			host.Place(tree, "JaltaTor1", out refusal);
			host.Changes.Clear();
			Host.WhenShown<JaltaTorEditorForm>(delegate(JaltaTorEditorForm form)
			{
				Host.Click(form, "addNode");
				Host.Click(form, button);
			});
			bool edited = new JaltaTorEditor().EditComponent(tree);
			StringBuilder nodes = new StringBuilder();
			foreach (RadTreeNode node in tree.Nodes)
			{
				nodes.Append(" ").Append(node.Text);
			}
			return "edited: " + edited + ", nodes:" + nodes + ", changes reported: " + String.Join(" ", host.Changes.ToArray());
		}

		/// <summary>
		/// The window manager's designer gives its design-time HTML.
		/// </summary>
		public static string WindowManagerDesigner(Host host)
		{
			DaldaVexManager manager = new DaldaVexManager();
			DaldaVex window = new DaldaVex();
			window.ID = "Window1";
			manager.Windows.Add(window);
			string refusal;
			IDesigner designer = host.Place(manager, "DaldaVexManager1", out refusal);
			return designer == null ? "window manager placed; " + refusal : "design-time HTML: " + ((ControlDesigner)designer).GetDesignTimeHtml();
		}

		/// <summary>
		/// The spell checker's designer, and the editor of its ControlToCheck, which lists the page's
		/// other controls: the user picks the text box.
		/// </summary>
		public static string SpellDesigners(Host host)
		{
			TalnoLin speller = new TalnoLin();
			string refusal, textBoxRefusal;
			IDesigner designer = host.Place(speller, "TalnoLin1", out refusal);
			host.Place(new System.Web.UI.WebControls.TextBox(), "TextBox1", out textBoxRefusal);
			PropertyDescriptor property = TypeDescriptor.GetProperties(speller)["ControlToCheck"];
			EditorContext context = new EditorContext(host, speller, property, "TextBox1");
			property.SetValue(speller, ((UITypeEditor)property.GetEditor(typeof(UITypeEditor))).EditValue(context, context, property.GetValue(speller)));
			return (designer == null ? "spell checker placed; " + refusal : "design-time HTML: " + ((ControlDesigner)designer).GetDesignTimeHtml())
				+ Environment.NewLine + "listed:" + context.Listed + ", ControlToCheck: " + speller.ControlToCheck;
		}

		/// <summary>
		/// The project's folder and URL, as the menu's designer finds them (through the DTE) to read
		/// the files of its preview. Where that designer cannot be made, the host makes its call.
		/// </summary>
		public static string ProjectFolderAndUrl(Host host)
		{
			NormeLor menu = new NormeLor();
			string refusal;
			host.Place(menu, "NormeLor2", out refusal);
			Type management = typeof(NormeLor).Assembly.GetType("SymeZa.WebControls.Ide.Common.NormeLor.ProjectManagement");
			object[] provider = new object[] { menu.Site };
			return "folder: " + management.GetMethod("GetProjectFolder", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, provider)
				+ ", URL: " + management.GetMethod("GetProjectVirtualFolder", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, provider);
		}
	}

	/// <summary>
	/// The design surface and its services. Its root is a page with a plain root designer; each
	/// control's designer is made by the surface from the control's Designer attribute.
	/// </summary>
	public class Host : IServiceProvider, IDisposable
	{
		private static readonly Type DteType = Type.GetTypeFromCLSID(new Guid("04A72314-32E9-48E2-9B87-A63603454F3E"), false);
		private DesignSurface surface;
		private EnvDTE.DTE dte;
		public readonly IDesignerHost DesignerHost;

		/// <summary>
		/// The names of the components whose changes were reported to the change service.
		/// </summary>
		public readonly List<string> Changes = new List<string>();

		/// <param name="projectFolder">the web project's folder (its FullPath)</param>
		/// <param name="url">the web project's URL</param>
		public Host(string projectFolder, string url)
		{
			Dictionary<string, object> properties = new Dictionary<string, object>();
			properties["FullPath"] = projectFolder;
			properties["URL"] = url;
			dte = new EnvDTE.DTE(Path.Combine(projectFolder, "Site.csproj"), properties);
			surface = new DesignSurface(this);
			surface.BeginLoad(typeof(HostPage));
			DesignerHost = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			IComponentChangeService changeService = (IComponentChangeService)surface.GetService(typeof(IComponentChangeService));
			changeService.ComponentChanged += delegate(object sender, ComponentChangedEventArgs e) { Changes.Add(((IComponent)e.Component).Site.Name); };
		}

		public object GetService(Type serviceType)
		{
			return serviceType == DteType ? dte : null;
		}

		/// <summary>
		/// Puts the control on the surface under the name and gives its designer. Mono's
		/// System.Web.UI.Design does not implement the Web Forms designer classes (the constructor
		/// of HtmlControlDesigner, the base of every control designer, throws), so there the control
		/// is sited with a plain component designer in place of its own, and the refusal says so.
		/// </summary>
		public IDesigner Place(System.Web.UI.Control control, string name, out string refusal)
		{
			refusal = null;
			if (!WebDesigners)
			{
				DesignerAttribute own = (DesignerAttribute)TypeDescriptor.GetAttributes(control)[typeof(DesignerAttribute)];
				refusal = "this runtime makes no Web Forms control designer (System.Web.UI.Design.HtmlControlDesigner is not implemented), so not its " + own.DesignerTypeName;
				TypeDescriptor.AddAttributes(control, new DesignerAttribute(typeof(ComponentDesigner)));
			}
			DesignerHost.Container.Add(control, name);
			return refusal == null ? DesignerHost.GetDesigner(control) : null;
		}

		private static readonly bool WebDesigners = MakesWebDesigners();

		private static bool MakesWebDesigners()
		{
			try
			{
				new ProbeDesigner();
				return true;
			}
			catch (NotImplementedException)
			{
				return false;
			}
		}

		/// <summary>
		/// A control designer that asks its base for nothing but its making. Its Dispose asks the
		/// base for nothing either, so one left half made is finalized quietly.
		/// </summary>
		private class ProbeDesigner : ControlDesigner
		{
			protected override void Dispose(bool disposing)
			{
			}
		}

		/// <summary>
		/// Works the next dialog of type T once it shows: the steps run on it as a user's clicks.
		/// </summary>
		public static void WhenShown<T>(Action<T> steps) where T : Form
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is T && form.Visible)
					{
						timer.Dispose();
						steps((T)form);
						return;
					}
				}
			};
			timer.Start();
		}

		public static void Click(Control form, string name)
		{
			((Button)form.Controls.Find(name, true)[0]).PerformClick();
		}

		public void Dispose()
		{
			surface.Dispose();
		}
	}

	/// <summary>
	/// The property grid's part for a property's editor: the edited control and property, and the
	/// drop-down, where the user picks the entry named.
	/// </summary>
	public class EditorContext : ITypeDescriptorContext, IWindowsFormsEditorService
	{
		private Host host;
		private object instance;
		private PropertyDescriptor property;
		private string pick;

		/// <summary>
		/// The entries the drop-down listed.
		/// </summary>
		public string Listed = "";

		public EditorContext(Host host, object instance, PropertyDescriptor property, string pick)
		{
			this.host = host;
			this.instance = instance;
			this.property = property;
			this.pick = pick;
		}

		public IContainer Container { get { return host.DesignerHost.Container; } }
		public object Instance { get { return instance; } }
		public PropertyDescriptor PropertyDescriptor { get { return property; } }
		public bool OnComponentChanging() { return true; }
		public void OnComponentChanged() { }

		public object GetService(Type serviceType)
		{
			return serviceType == typeof(IWindowsFormsEditorService) ? this : host.DesignerHost.GetService(serviceType);
		}

		public void DropDownControl(Control control)
		{
			ListBox list = (ListBox)control;
			foreach (object entry in list.Items)
			{
				Listed += " " + entry;
			}
			list.SelectedItem = pick;
		}

		public void CloseDropDown() { }
		public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }
	}

	/// <summary>
	/// The surface's root: the page the controls are put on.
	/// </summary>
	[Designer(typeof(HostPageDesigner), typeof(IRootDesigner))]
	public class HostPage : System.Web.UI.Page
	{
	}

	/// <summary>
	/// The page's designer, the root of the surface; it shows no view of its own.
	/// </summary>
	public class HostPageDesigner : ComponentDesigner, IRootDesigner
	{
		public ViewTechnology[] SupportedTechnologies
		{
			get { return new ViewTechnology[] { ViewTechnology.Default }; }
		}

		public object GetView(ViewTechnology technology)
		{
			return null;
		}
	}
}
