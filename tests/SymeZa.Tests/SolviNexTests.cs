/*
 * Tests the SolviNex combo box directly, with no page, through its post-data handler, its view
 * state, DataBind and FindItemByText. Combo subclasses the control only to reach the protected
 * SaveViewState and LoadViewState. NewCombo gives each test the same three items: Rosso, Verde and
 * Blu, with values r, v and b. Post follows the page's order of calls: LoadPostData first, then
 * the change event only when LoadPostData returned true.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Web.UI;
using SymeZa.WebControls;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>The combo box SolviNex (010): posted selection, view state, binding, lookup by text.</summary>
    public class SolviNexTests
    {
        /// <summary>
        /// Exposes the protected view-state methods so that a saved state can be loaded into a
        /// fresh instance.
        /// </summary>
        private class Combo : SolviNex
        {
            public object Save() { return SaveViewState(); }
            public void Load(object state) { LoadViewState(state); }
        }

        private static Combo NewCombo()
        {
            Combo cbo = new Combo();
            // The ID must equal the form key cbo that Post passes to LoadPostData.
            cbo.ID = "cbo";
            cbo.Items.Add(new SolviNexItem("Rosso", "r"));
            cbo.Items.Add(new SolviNexItem("Verde", "v"));
            cbo.Items.Add(new SolviNexItem("Blu", "b"));
            return cbo;
        }

        /// <summary>As the page does: LoadPostData, then the event only when it reports a change.</summary>
        private static bool Post(SolviNex cbo, string index)
        {
            NameValueCollection form = new NameValueCollection();
            form["cbo"] = index;
            // The posted index goes under the control's key and the chosen item's text under
            // cbo_Input; a non-numeric index makes int.Parse throw, and an index out of range
            // makes Items throw.
            form["cbo_Input"] = cbo.Items[int.Parse(index)].Text;
            IPostBackDataHandler handler = cbo;
            // A true result means the selection changed, and the event is raised only in that
            // case.
            bool changed = handler.LoadPostData("cbo", form);
            if (changed)
                handler.RaisePostDataChangedEvent();
            return changed;
        }

        [Fact]
        public void PostedIndex_SelectsItem_AndRaisesChangeOnlyWhenDifferent()
        {
            Combo cbo = NewCombo();
            string eventText = null;
            cbo.SelectedIndexChanged += delegate(object o, SolviNexSelectedIndexChangedEventArgs e) { eventText = e.Text; };

            // Nothing selected: the first item is what the select shows and posts back.
            Assert.False(Post(cbo, "0"));
            // Posting the index already shown reports no change, so the handler never ran.
            Assert.Null(eventText);

            // Index 2 differs, so the event carries Blu, and the index, value and text all follow
            // the new item.
            Assert.True(Post(cbo, "2"));
            Assert.Equal("Blu", eventText);
            Assert.Equal(2, cbo.SelectedIndex);
            Assert.Equal("b", cbo.SelectedValue);
            Assert.Equal("Blu", cbo.Text);
        }

        [Fact]
        public void ItemsAndSelection_SurviveViewStateRoundTrip()
        {
            Combo cbo = NewCombo();
            cbo.SelectedValue = "v";
            // The state is taken after SelectedValue = v has selected the second item.
            object state = cbo.Save();

            // A fresh combo with no items gets its three items and the selection from the state
            // alone.
            Combo after = new Combo();
            after.Load(state);
            Assert.Equal(3, after.Items.Count);
            Assert.Equal("Blu", after.Items[2].Text);
            Assert.Equal("v", after.SelectedItem.Value);
        }

        [Fact]
        public void DataBind_TakesTextAndValueFields_OrTheRowItself()
        {
            DataTable table = new DataTable();
            table.Columns.Add("TitoloCSS");
            table.Columns.Add("IDCSS", typeof(int));
            table.Rows.Add("Base", 1);
            table.Rows.Add("Blu", 3);
            DataSet set = new DataSet();
            set.Tables.Add(table);

            SolviNex cbo = NewCombo();
            // Binding a DataSet reads the named columns and replaces the three items NewCombo
            // added, leaving two; the integer 3 comes back as the string "3".
            cbo.DataSource = set;
            cbo.DataTextField = "TitoloCSS";
            cbo.DataValueField = "IDCSS";
            cbo.DataBind();
            Assert.Equal(2, cbo.Items.Count);
            Assert.Equal("Blu", cbo.Items[1].Text);
            Assert.Equal("3", cbo.Items[1].Value);

            // With no field names, each string of the list becomes an item whose value is the
            // string itself.
            SolviNex audio = new SolviNex();
            audio.DataSource = new ArrayList { "(nessuno)", "Media/a.mp3" };
            audio.DataBind();
            Assert.Equal("Media/a.mp3", audio.Items[1].Value);
        }

        [Fact]
        public void FindItemByText_GivesTheItemOrNull_AndSelectingItKeepsOneSelection()
        {
            SolviNex cbo = NewCombo();
            cbo.Items[0].Selected = true;
            // A text that matches no item gives null and does not throw.
            Assert.Null(cbo.FindItemByText("Giallo"));

            // Selecting the item found by text clears the earlier selection, so only index 1 stays
            // selected.
            cbo.FindItemByText("Verde").Selected = true;
            Assert.Equal(1, cbo.SelectedIndex);
            Assert.False(cbo.Items[0].Selected);
        }
    }
}
