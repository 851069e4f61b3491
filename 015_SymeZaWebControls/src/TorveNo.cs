/*
 * Renders a horizontal strip of data-bound frames and shows a window of FramesToShow of them,
 * which a client script slides. Data binding fills _frames and the child controls from DataSource
 * through ItemTemplate. RenderContents wraps each frame in a span whose ID ends in the frame's
 * index, and both the emitted TorveNoMove script and the postback argument rely on that index. A
 * click posts back the index, and RaisePostBackEvent maps it back to a frame for Click handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SymeZa.WebControls
{
    /// <summary>
    /// A frame rotator: DataBind makes one frame per item of DataSource (a list, a DataTable...)
    /// from ItemTemplate; FramesToShow frames are shown at a time, and TorveNoMove(id, step) moves
    /// the first shown frame by step. A click on a frame posts back and raises Click when the page
    /// has a handler for it.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class TorveNo : WebControl, INamingContainer, IPostBackEventHandler
    {
        private object _dataSource;
        private ITemplate _itemTemplate;
        /// <summary>
        /// A frame's position here equals its ItemIndex and its span ID suffix. Only data binding
        /// on the current request fills it.
        /// </summary>
        private ArrayList _frames = new ArrayList();

        public event EventHandler<TorveNoClickEventArgs> Click;

        public TorveNo() : base(HtmlTextWriterTag.Div)
        {
        }

        [Browsable(false)]
        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        [DefaultValue(5)]
        public int FramesToShow
        {
            // When unset, the window is five frames wide; a stored value survives postbacks in
            // view state.
            get { return ViewState["FramesToShow"] == null ? 5 : (int)ViewState["FramesToShow"]; }
            set { ViewState["FramesToShow"] = value; }
        }

        [Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(TorveNoFrame))]
        public ITemplate ItemTemplate
        {
            get { return _itemTemplate; }
            set { _itemTemplate = value; }
        }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            // Clearing both first means that a rebind, even with a null source, replaces earlier
            // frames instead of appending to them.
            Controls.Clear();
            _frames.Clear();
            // An IListSource such as a DataTable is bound through its list; anything else must be
            // IEnumerable, so a string source gives one frame per character.
            IEnumerable items = _dataSource is IListSource ? ((IListSource)_dataSource).GetList() : _dataSource as IEnumerable;
            if (items == null)
            {
                return;
            }
            foreach (object item in items)
            {
                TorveNoFrame frame = new TorveNoFrame(_frames.Count, item);
                if (_itemTemplate != null)
                {
                    _itemTemplate.InstantiateIn(frame);
                }
                Controls.Add(frame);
                _frames.Add(frame);
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "hidden");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < _frames.Count; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_" + i);
                // Only the first FramesToShow frames start visible, which matches the script's
                // starting first index of 0.
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, i < FramesToShow ? "inline-block" : "none");
                if (Click != null)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(this, i.ToString()));
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                ((Control)_frames[i]).RenderControl(writer);
                writer.RenderEndTag();
            }
            // The script clamps the new first index to 0..count-shown: with 8 frames, 5 shown and
            // first 0, a step of 4 gives min(4, 3) = 3, so frames 3 to 7 show. When count is below
            // shown, the lower bound 0 wins.
            writer.Write("<script type=\"text/javascript\">var {0}_first = 0; window.TorveNoMove = function (id, step) {{"
                + " var count = {1}, shown = {2}, first = Math.max(0, Math.min(window[id + '_first'] + step, count - shown));"
                + " for (var i = 0; i < count; i++) document.getElementById(id + '_' + i).style.display = (i >= first && i < first + shown) ? 'inline-block' : 'none';"
                + " window[id + '_first'] = first; }};</script>", ClientID, _frames.Count, FramesToShow);
        }

        /// <summary>The argument is the index of the clicked frame.</summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            int index = int.Parse(eventArgument);
            // If the index is not among the frames bound on this request, for example when
            // DataBind was not called on the postback, a new frame with that index and a null
            // DataItem is passed instead.
            TorveNoFrame frame = index < _frames.Count ? (TorveNoFrame)_frames[index] : new TorveNoFrame(index, null);
            if (Click != null)
            {
                Click(this, new TorveNoClickEventArgs(frame));
            }
        }
    }
}
