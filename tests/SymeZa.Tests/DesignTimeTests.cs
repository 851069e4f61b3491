/*
 * Runs the library's design-time jobs through the example host's Jobs methods, each of which
 * answers a summary string that the tests compare. Every test builds a Host over a project folder
 * and URL and disposes it through using. The last test calls the private ProjectManagement helpers
 * by reflection with an empty ServiceContainer.
 */
using System;
using System.ComponentModel.Design;
using System.Reflection;
using DesignHost;
using SymeZa.WebControls;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>
    /// The library's design-time jobs through the example host (examples/DesignHost), which needs an
    /// X display (Xvfb). Mono makes no Web Forms control designer, so the jobs of the grid's, the
    /// menu's and the window manager's designers do not run here.
    /// </summary>
    public class DesignTimeTests
    {
        [Fact]
        public void TreeEditorAddsANodeAndReportsTheChange()
        {
            using (Host host = new Host("/srv/site", "http://localhost/Site/"))
            {
                // "ok" confirms the editor: a node is added after Home, and JaltaTor1 is reported
                // as changed.
                Assert.Equal("edited: True, nodes: Home New node, changes reported: JaltaTor1", Jobs.TreeEditor(host, "ok"));
                // The job leaves no designer transaction open, whether the editor was confirmed or
                // cancelled.
                Assert.False(host.DesignerHost.InTransaction);
            }
        }

        [Fact]
        public void TreeEditorCancelledLeavesTheNodesAndReportsNoChange()
        {
            using (Host host = new Host("/srv/site", "http://localhost/Site/"))
            {
                Assert.Equal("edited: False, nodes: Home, changes reported: ", Jobs.TreeEditor(host, "cancel"));
                Assert.False(host.DesignerHost.InTransaction);
            }
        }

        [Fact]
        public void SpellCheckersControlToCheckIsPickedFromThePagesOtherControls()
        {
            using (Host host = new Host("/srv/site", "http://localhost/Site/"))
            {
                // Only the end of the summary is checked; the text before it varies.
                Assert.EndsWith("listed: TextBox1, ControlToCheck: TextBox1", Jobs.SpellDesigners(host));
            }
        }

        [Fact]
        public void ProjectFolderAndUrlComeFromTheDte()
        {
            using (Host host = new Host("/srv/site", "http://localhost/Site/"))
            {
                Assert.Equal("folder: /srv/site, URL: http://localhost/Site/", Jobs.ProjectFolderAndUrl(host));
            }
        }

        [Fact]
        public void WithoutTheDteThereIsNoProjectFolderAndAnEmptyUrl()
        {
            // The nested type is found by its name in NormeLor's assembly, because the test cannot
            // name it directly.
            Type management = typeof(NormeLor).Assembly.GetType("SymeZa.WebControls.Ide.Common.NormeLor.ProjectManagement");
            object[] provider = { new ServiceContainer() };

            // Both methods are static and non-public. With a provider that offers no DTE service,
            // the folder is null and the virtual folder is an empty string.
            Assert.Null(management.GetMethod("GetProjectFolder", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, provider));
            Assert.Equal("", management.GetMethod("GetProjectVirtualFolder", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, provider));
        }
    }
}
