using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Выбор удаляемых записей журнала процесса: текущая, выделенные или все. The handler gets
    /// the choice (0, 1, 2; -1 when cancelled) and the packing lists the deleted rows belong to.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PROCLogDelete : ContentPage
    {
        private EventHandler<Tuple<int, List<string>>> _onSelectHandler;
        private PROCLogDeleteModel _model;

        public PROCLogDelete(PROCLogRow current, IEnumerable<PROCLogRow> selected, EventHandler<Tuple<int, List<string>>> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;
            _model = new PROCLogDeleteModel(current, selected);
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BindingContext = _model;
        }

        /// <summary>
        /// Packing lists of the rows a choice deletes: of the current row, or of the selected
        /// ones; deleting all rows deletes every list anyway, so none is named.
        /// </summary>
        public static List<string> GetDocsPK(int deleteType, PROCLogRow current, IEnumerable<PROCLogRow> selected)
        {
            IEnumerable<PROCLogRow> rows = null;
            if (deleteType == 0 && current != null)
                rows = new[] { current };
            else if (deleteType == 1 && selected != null)
                rows = selected;
            if (rows == null)
                return null;
            return rows.Where(x => x.IsByPK).Select(x => x.DocPK).Distinct().ToList();
        }

        private void OnOK(object sender, EventArgs e)
        {
            int type = _model.SelectedIndex;
            if (type < 0 || !_model.OptionsList[type].IsEnabled)
            {
                MessageBox.Show("Выберите удаляемые записи", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Close(type, GetDocsPK(type, _model.Current, _model.Selected));
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close(-1, null);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(-1, null);
            return true;
        }

        private void Close(int type, List<string> docsPK)
        {
            if (_onSelectHandler != null)
            {
                var handler = _onSelectHandler;
                _onSelectHandler = null;
                handler(this, new Tuple<int, List<string>>(type, docsPK));
            }
        }
    }
}
