/*
 * Resolves, by late-bound reflection, the object found under DesignTimeEnvironmentCLSID through
 * the designer's service provider, and walks its object model from the active document to that
 * document's project item, its containing project, the project's Properties collection and finally
 * the "FullPath" value. The constructor runs this chain in a fixed order: each getter reads the
 * field set by the one before it, so the first null link leaves every later field null. Static
 * overloads walk the same chain on objects the caller passes in. When built with a
 * ControlDesigner, the class also loads MSHTML types by name and uses them to add, remove or check
 * an "xmlns:prefix" attribute that carries the control's IntelliSense namespace on the design
 * document's body.
 */
using System;
using System.Reflection;
using System.Web.UI.Design;

namespace SymeZa.WebControls.Ide.Common.NormeLor
{
	/// <summary>
	/// This class is indepedent of Web Designimplementation, and it contains realted rich client functionalities.
	/// 
	/// </summary>
	internal class DteServices
	{
		
		/// <summary>
		/// Binding for reading public instance properties through InvokeMember, such as
		/// ActiveDocument, ProjectItem or Value.
		/// </summary>
		private const BindingFlags propFlag = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty;
		/// <summary>
		/// Binding for calling public instance methods, used for Properties.Item(name), which
		/// returns a property object rather than its value.
		/// </summary>
		private const BindingFlags mthdFlag = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod;

		/// <summary>
		/// Null when no type is registered under the CLSID, because GetEnvDteType passes
		/// throwOnError false.
		/// </summary>
		public System.Type EnvDteType;
		public System.Object EnvDteInstance;
		public System.IServiceProvider ServiceProvider;
		/// <summary>
		/// Null when the provider does not offer the service; the IntelliSense attribute name is
		/// then empty, so register, unregister and IntelliSenseEnabled do nothing.
		/// </summary>
		public IWebFormReferenceManager WebFormManager;

		/// <summary>
		/// Set only by the two-argument constructor; GetDesignDocument returns null while it is
		/// unset.
		/// </summary>
		private System.Web.UI.Design.ControlDesigner SymeZaControlDesigner;

		#region Some Public Useful Object

		//1. The DTE Type

		//2. Document Instance
		private static readonly System.Guid DesignTimeEnvironmentCLSID = new System.Guid(0x04A72314, 0x32E9, 0x48E2, 0x9B, 0x87, 0xA6, 0x36, 0x03, 0x45, 0x4F, 0x3E);
		/// <summary>
		/// These objects are raw automation objects, so every access to them goes through
		/// InvokeMember.
		/// </summary>
		public object EnvDteActiveDocument;
		public object EnvDteActiveProjectItem;

		//3. Containing project.
		public object EnvDteContainingProject;
		public object EnvDteContainingProjectProperties;

		//4. Useful API
		public object EnvDteContainingProjectPath;
		/// <summary>
		/// Null when any link of the chain is missing or the FullPath value is not a string.
		/// </summary>
		public string EnvDteContainingProjectPathStr;

		#endregion
		#region Loading DTE instance from the design region

		/// <summary>
		/// The order of these calls is required: for example, GetActiveProjectItem reads
		/// EnvDteActiveDocument, so swapping the two calls would always give a null project item.
		/// </summary>
		public DteServices(System.IServiceProvider provider)
		{
			//5. Get
			this.ServiceProvider = provider;
			// A plain cast would throw for a missing service; "as" leaves the field null instead.
			this.WebFormManager = provider.GetService(typeof(IWebFormReferenceManager)) as IWebFormReferenceManager;

			//6. Invoke values.
			this.EnvDteType = GetEnvDteType();
			this.EnvDteInstance = GetEnvDteInstance();
			this.EnvDteActiveDocument = GetActiveDocument();
			this.EnvDteActiveProjectItem = GetActiveProjectItem();
			this.EnvDteContainingProject = GetActiveContainingProject();
			this.EnvDteContainingProjectProperties = GetActiveProjectProperties();
			this.EnvDteContainingProjectPath = GetActivePathAddIn();

			//7. The Full name of the containing project, as a string type.
			EnvDteContainingProjectPathStr = GetActiveProjectFullPath();
		}

		/// <summary>
		/// The chained constructor runs first, so the whole project chain is resolved before the
		/// MSHTML types are loaded.
		/// </summary>
		public DteServices(System.Web.UI.Design.ControlDesigner designer, System.IServiceProvider provider) : this(provider)
		{
			SymeZaControlDesigner = designer;
			// LoadWithPartialName returns null when the assembly cannot be found; the three types
			// then stay null and every document API below returns null or does nothing.
			HTMLAssembly = Assembly.LoadWithPartialName("Microsoft.mshtml");
			if(HTMLAssembly != null)
			{
				// GetType by name returns null for an unknown name instead of throwing.
				DocumentType = HTMLAssembly.GetType("mshtml.DispHTMLDocument");
				DocumentContentCollectionType = HTMLAssembly.GetType("mshtml.IHTMLElementCollection");
				DocumentElementType = HTMLAssembly.GetType("mshtml.IHTMLElement");
			}
		}

		public object GetEnvDteInstance()
		{
			// Asks the designer host for the service keyed by the type resolved from the CLSID.
			object value = ServiceProvider.GetService(this.EnvDteType);
			return value;

		}
		public object GetActiveDocument()
		{
			object value = null;
			if(this.EnvDteInstance != null)
			{
				//11. Get document instance.
				// Mono: the CLSID's type is System.__ComObject, which binds no members; the instance's own type does.
				value = this.EnvDteInstance.GetType().InvokeMember("ActiveDocument", propFlag, null, this.EnvDteInstance, new object[0]);
			}
			return value;
		}

		public object GetActiveProjectItem()
		{
			object value = null;
			if(this.EnvDteActiveDocument != null)
			{
				//12. Get The project item of the activedocument.
				value = this.EnvDteActiveDocument.GetType().InvokeMember("ProjectItem", propFlag, null, this.EnvDteActiveDocument, new object[0]);
			}
			return value;
		}

		public object GetActiveContainingProject()
		{
			object value = null;
			if(this.EnvDteActiveProjectItem != null)
			{
				//13. Get the direct containing project object.
				value = this.EnvDteActiveProjectItem.GetType().InvokeMember("ContainingProject", propFlag, null, this.EnvDteActiveProjectItem, new object[0]);

			}
			return value;
		}

		public object GetActiveProjectProperties()
		{
			object value = null;
			if(this.EnvDteContainingProject != null)
			{
				value = this.EnvDteContainingProject.GetType().InvokeMember("Properties", propFlag, null, this.EnvDteContainingProject, new object[0]);
			}
			return value;
		}

		public object GetActivePathAddIn()
		{
			object value = null;
			if(this.EnvDteContainingProjectProperties != null)
			{
				// Item("FullPath") returns the property object; GetActiveProjectFullPath later
				// reads its Value.
				value = this.EnvDteContainingProjectProperties.GetType().InvokeMember("Item", mthdFlag, null, this.EnvDteContainingProjectProperties, new object[]{"FullPath"});
			}
			return value;
		}

		/// <summary>
		/// General form of GetActivePathAddIn; returns null when the Properties collection was
		/// never resolved.
		/// </summary>
		public object GetProjectPropertyByName(string propertyName)
		{
			object value = null;
			if(this.EnvDteContainingProjectProperties != null)
			{
				value = this.EnvDteContainingProjectProperties.GetType().InvokeMember("Item", mthdFlag, null, this.EnvDteContainingProjectProperties, new object[]{propertyName});
			}
			return value;
		}

		/// <summary>
		/// Combines the lookup and the Value read, so a missing property or collection gives null
		/// rather than an exception.
		/// </summary>
		public object GetProjectPropertyValue(string propertyName)
		{
			object addinvalue = GetProjectPropertyByName(propertyName);
			object value=null;
			if(addinvalue != null)
			{
				value = addinvalue.GetType().InvokeMember("Value", propFlag, null, addinvalue, new object[0]);
			}
			return value;
		}

		/// <summary>
		/// Overload for a property object already fetched, for example by GetProjectPropertyByName.
		/// </summary>
		public object GetProjectPropertyValue(object propertyInstance)
		{
			object value=null;
			if(propertyInstance != null)
			{
				value = propertyInstance.GetType().InvokeMember("Value", propFlag, null, propertyInstance, new object[0]);
			}
			return value;
		}

		public string GetActiveProjectFullPath()
		{
			object value = null;
			if(this.EnvDteContainingProjectPath != null)
			{
				//14. Get the full path..
				value = this.EnvDteContainingProjectPath.GetType().InvokeMember("Value", propFlag, null, this.EnvDteContainingProjectPath, new object[0]);
			}
			// "as string" turns a value of any other type into null.
			return value as string;


		}
		
		/// <summary>
		/// Not part of the constructor chain; reads the project's own FullName instead of the
		/// FullPath property.
		/// </summary>
		public string GetActiveProjectFullName()
		{
			object value = null;
			if(this.EnvDteContainingProject != null)
			{
				value = this.EnvDteContainingProject.GetType().InvokeMember("FullName", propFlag, null, this.EnvDteContainingProject, new object[0]);

			}
			return value as string;
		}
		#endregion
		#region Loading DTE instance from the design region in the STATIC way

		/// <summary>
		/// Static so the static chain below can run without an instance.
		/// </summary>
		public static System.Type GetEnvDteType()
		{
			System.Guid GUID_COMPLUS_ATTRIBUTEREGISTRAR_1_1_METADATA_WALKER = DesignTimeEnvironmentCLSID;
			// With throwOnError false this returns null instead of throwing when nothing is
			// registered.
			Type type0 = Type.GetTypeFromCLSID(GUID_COMPLUS_ATTRIBUTEREGISTRAR_1_1_METADATA_WALKER, false);
			return type0;
		}
		/// <summary>
		/// Static chain: pass each method's result into the next, from GetEnvDteInstance to
		/// GetActiveProjectFullPath.
		/// </summary>
		public static System.Object GetEnvDteInstance(IServiceProvider provider)
		{
			System.Type envDteServiceType = DteServices.GetEnvDteType();
			object nativeDTEObject = provider.GetService(envDteServiceType);
			return nativeDTEObject;

		}
		public static object GetActiveDocument(object envdteInstance)
		{
			System.Type envDteServiceType = DteServices.GetEnvDteType();
			object value = null;
			if(envdteInstance != null)
			{
				// Mono: the CLSID's type is System.__ComObject, which binds no members; the instance's own type does.
				value = envdteInstance.GetType().InvokeMember("ActiveDocument", propFlag, null, envdteInstance, new object[0]);
			}
			return value;
		}
		public static object GetActiveProjectItem(object activeDoc)
		{
			object value = null;
			if(activeDoc != null)
			{
				value = activeDoc.GetType().InvokeMember("ProjectItem", propFlag, null, activeDoc, new object[0]);
			}
			return value;
		}
		public static object GetActiveContainingProject(object projectItem)
		{
			object value = null;
			if(projectItem != null)
			{
				value = projectItem.GetType().InvokeMember("ContainingProject", propFlag, null, projectItem, new object[0]);

			}
			return value;
		}
		public static object GetActiveProjectProperties(object containingProject)
		{
			object value = null;
			if(containingProject != null)
			{
				value = containingProject.GetType().InvokeMember("Properties", propFlag, null, containingProject, new object[0]);
			}
			return value;
		}
		public static object GetActivePathAddIn(object containingProjectProperties)
		{
			object value = null;
			if(containingProjectProperties != null)
			{
				value = containingProjectProperties.GetType().InvokeMember("Item", mthdFlag, null, containingProjectProperties, new object[]{"FullPath"});
			}
			return value;
		}
		public static string GetActiveProjectFullPath(object addinItem)
		{
			object value = null;
			if(addinItem != null)
			{
				value = addinItem.GetType().InvokeMember("Value", propFlag, null, addinItem, new object[0]);
			}
			return value as string;


		}
		public static string GetActiveProjectFullName(object containingProject)
		{
			object value = null;
			if(containingProject != null)
			{
				value = containingProject.GetType().InvokeMember("FullName", propFlag, null, containingProject, new object[0]);

			}
			return value as string;
		}
		#endregion
		#region Document Access APIs
		// OM Types needed

		// Reference to Microsoft.mshtml.dll will be added from the Global Assembly Cache
		// in VisualStudio. C# Express does not have the ability to add a reference through the
		// Global Assembly Cache, so it will try to load this assembly by name.
		private Assembly HTMLAssembly;
		/// <summary>
		/// These three stay null unless the two-argument constructor found the MSHTML assembly and
		/// the type name.
		/// </summary>
		private System.Type DocumentType;
		private System.Type DocumentContentCollectionType;
		private System.Type DocumentElementType;

		private char[] DocumentBreakingChars = new char[] {'\r', '\n'};


		/// <summary>
		/// Retrieve the DocumentObject of the Designer.
		/// </summary>
		/// <returns>The current Design Document Object.</returns>
		private object GetDesignDocument()
		{
			// Walks designer, behavior and design-time element, returning null at the first
			// missing link.
			if(SymeZaControlDesigner == null)
				return null;
			if(SymeZaControlDesigner.Behavior == null)
				return null;		
			if(SymeZaControlDesigner.Behavior.DesignTimeElement == null)
				return null;	

			object document = null;
			object designTimeElementInstance = SymeZaControlDesigner.Behavior.DesignTimeElement;

			// Get a hold on one of the IHTMLElement objects in the document

			if(DocumentElementType != null && DocumentElementType.IsInstanceOfType(designTimeElementInstance))
			{
				// Reads the element's "document" property through the IHTMLElement type's
				// reflection data, not the element's runtime type.
				PropertyInfo documentElementDocumentProperty = DocumentElementType.GetProperty("document");
				if(documentElementDocumentProperty != null)
					document = documentElementDocumentProperty.GetValue(designTimeElementInstance, new object[]{});

				// Only an object of DispHTMLDocument type is returned, so callers may invoke
				// document members on it through DocumentType.
				if(DocumentType != null && DocumentType.IsInstanceOfType(document))
				{
					return document;
				}
			}
			return null;
		}

		private object GetDesignDocumentBody()
		{
			object designDocument = GetDesignDocument();
			if(designDocument != null)
			{
				// Returns the collection of all BODY elements in the design document.
				object bodyArray = DocumentType.InvokeMember("getElementsByTagName", BindingFlags.InvokeMethod, null, designDocument, new object[]{"BODY"});

				if(bodyArray != null)
				{
					// The arguments (0, 0) pick the first element of the collection; the
					// collection is released once its element has been taken.
					object bodyObject = DocumentContentCollectionType.InvokeMember("item", BindingFlags.InvokeMethod,null, bodyArray, new object[]{0,0});
					ReleaseUnmanagedComInstance(ref bodyArray);
					return bodyObject;
				}
				else
				{
					ReleaseUnmanagedComInstance(ref bodyArray);
				}
			}
			return null;
		}

		private object GetContainerDiv(object bodyObject)
		{
			if(bodyObject != null)
			{
				object container = null;
				// Reads firstChild through the body's own runtime type.
				PropertyInfo firstChildProperty = bodyObject.GetType().GetProperty("firstChild");

				if(firstChildProperty != null)
					container = firstChildProperty.GetValue(bodyObject, new object[]{});

				// The first child is returned only when it is an instance of DocumentType;
				// otherwise null, and callers then act on the body alone.
				if(DocumentType != null && DocumentType.IsInstanceOfType(container))
				{
					return container;
				}
			}
			return null;
		}

		/// <summary>
		/// Only COM objects are released; ReleaseComObject lowers the runtime wrapper's reference
		/// count, and clearing the ref keeps the caller from reusing the released wrapper.
		/// </summary>
		private void ReleaseUnmanagedComInstance(ref object comInstance)
		{
			if(comInstance != null && System.Runtime.InteropServices.Marshal.IsComObject(comInstance) == true)
			{
				System.Runtime.InteropServices.Marshal.ReleaseComObject(comInstance);
				comInstance = null;
			}
		}

		private string GenerateIntelliSenseAttributeName()
		{
			if(WebFormManager != null)
			{
				// With a tag prefix of "ab" the name is "xmlns:ab".
				return "xmlns:" + WebFormManager.GetTagPrefix(SymeZaControlDesigner.Component.GetType());
			}
			return String.Empty;
		}

		private string GenerateIntelliSenseAttributeValue()
		{
			// Reads the attribute from the component type, inherited declarations included; only
			// the first one found is used.
			object[] autoAttributes = SymeZaControlDesigner.Component.GetType().GetCustomAttributes(typeof(SymeZa.WebControls.Ide.IntelliSense.NormeLor.SymeZaControlAutoIntelliSenseAttribute), true);
			SymeZa.WebControls.Ide.IntelliSense.NormeLor.SymeZaControlAutoIntelliSenseAttribute autoIntelliSense = null;

			if(autoAttributes != null && autoAttributes.Length > 0)
			{
				autoIntelliSense = autoAttributes[0] as SymeZa.WebControls.Ide.IntelliSense.NormeLor.SymeZaControlAutoIntelliSenseAttribute;
				if(autoIntelliSense != null)
				{
					// The namespace becomes the value of the xmlns attribute written by
					// RegisterIntelliSense.
					return autoIntelliSense.ControlSpecifficNamespace;
				}
			}
			return String.Empty;
		}
		/// <summary>
		/// Add a namespace for the current schema.
		/// </summary>
		public void RegisterIntelliSense()
		{
			String intelliSenseAttributeName = GenerateIntelliSenseAttributeName();
			String intelliSenseAttributeValue = GenerateIntelliSenseAttributeValue();
			object DesignDocumentBody = null;
			object BodyContainer = null;

			DesignDocumentBody = GetDesignDocumentBody();

			// Both the name and the value must be non-empty; otherwise nothing is written.
			if(DesignDocumentBody != null && intelliSenseAttributeName != null && intelliSenseAttributeName.Length > 0 && intelliSenseAttributeValue != null && intelliSenseAttributeValue.Length > 0)
			{
				BodyContainer = GetContainerDiv(DesignDocumentBody);
				if(BodyContainer != null)
				{
					// The container, when present, gets the attribute first, and the body gets it
					// in every case.
					DocumentElementType.InvokeMember("setAttribute", BindingFlags.InvokeMethod, null, BodyContainer, new object[]{intelliSenseAttributeName, intelliSenseAttributeValue, 0});
				}
				// on beta one, the above statement seems to fail to set the namespace 
				// so also set this on the body level
				DocumentElementType.InvokeMember("setAttribute", BindingFlags.InvokeMethod, null, DesignDocumentBody, new object[]{intelliSenseAttributeName, intelliSenseAttributeValue, 0});
			}
		}

		/// <summary>
		/// Remove the namespace.
		/// </summary>
		public void UnRegisterIntelliSense()
		{
			// Removal needs only the attribute name, so no value is generated here.
			object DesignDocumentBody = null;
			String intelliSenseAttributeName = GenerateIntelliSenseAttributeName();
			object BodyContainer = null;

			DesignDocumentBody = GetDesignDocumentBody();
			if(DesignDocumentBody != null && intelliSenseAttributeName != null && intelliSenseAttributeName.Length > 0)
			{
				BodyContainer = GetContainerDiv(DesignDocumentBody);
				if(BodyContainer != null)
				{
					DocumentElementType.InvokeMember("removeAttribute", BindingFlags.InvokeMethod, null, BodyContainer, new object[]{intelliSenseAttributeName, 0});
				}
				// The body attribute is removed whether or not a container was found.
				DocumentElementType.InvokeMember("removeAttribute", BindingFlags.InvokeMethod, null, DesignDocumentBody, new object[]{intelliSenseAttributeName, 0});
			}
		}

		/// <summary>
		/// True when the xmlns attribute has a non-empty value on the container or on the body;
		/// false when it has none on either, or when the MSHTML types, the body or the attribute
		/// name are missing.
		/// </summary>
		public bool IntelliSenseEnabled
		{
			get
			{
				if(DocumentElementType != null)
				{
					object DesignDocumentBody = GetDesignDocumentBody();
					String intelliSenseAttributeName = GenerateIntelliSenseAttributeName();
					if(DesignDocumentBody != null && intelliSenseAttributeName != null && intelliSenseAttributeName != String.Empty && intelliSenseAttributeName.Length > 0)
					{
						string name = String.Empty;
						bool exists = true;
						bool BodyTagExists = true;
						object BodyContainer = GetContainerDiv(DesignDocumentBody);
						// A failing getAttribute on the container, for example when it is null, is
						// swallowed and leaves name empty, so only the body decides.
						try
						{
							name = DocumentElementType.InvokeMember("getAttribute", BindingFlags.InvokeMethod, null, BodyContainer, new object[]{intelliSenseAttributeName, 0}) as string;
						}
						catch
						{}
						if(name != null && name.Length > 0)
						{
							// The flag is cleared when the attribute is found; a cleared flag
							// means "present".
							BodyTagExists = false;
						}
						name = null;
						// Unlike the container read, this read is not guarded, so an exception
						// here reaches the caller.
						name = DocumentElementType.InvokeMember("getAttribute", BindingFlags.InvokeMethod, null, DesignDocumentBody, new object[]{intelliSenseAttributeName, 0}) as string;
						if(name != null && name.Length > 0)
						{
							exists = false;
						}
						// Trace: attribute on the container but not the body gives BodyTagExists
						// false and exists true, so the result is true; absent on both gives
						// false.
						if(exists == true)
						{
							if(BodyTagExists == true)
							{
								return false;
							}
						}
						return true;
					
					}
				}
				return false;
			}
		}
		#endregion
	}
}
