/*
 * Lets the user edit a Smt_ORCVIWFRFilter object that belongs to the caller. The edits are made in
 * place, and the result is returned through _onSelectHandler. The date, OR and IW sub-controls sit
 * inside expanders, and their change events push values into _filter straight away and refresh the
 * expander headers. The two text boxes reach _filter only in InvalidateFilter, which runs before
 * most hand-offs. Apply, reset, back, a scanned document barcode and the hardware Enter key each
 * end by calling the handler, and a declined back passes null instead of the filter.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Settings;

using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Objects;
using DraneRex.Controls;
using Android.Content.Res;
using Context = Android.Content.Context;
using static Android.Provider.MediaStore;
using System.IO.Compression;
using DraneRex.ORCV;
using DraneRex.IWFR;

namespace DraneRex.ORCV_IWFR
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ORCV_IWFRFilterDlg : ContentPage
  {
    EventHandler<Smt_ORCVIWFRFilter> _onSelectHandler = null;
    Smt_ORCVIWFRFilter _filter;
    Smt_ORCVIWFRFilter _prevFilter;
    MainModel          _mainModel;

    FilterDate         _filterDate = null;
    ORCVFilterOR       _filterOR   = null;
    IWFRFilterIW        _filterIW   = null;

    BaseControl BaseControl { get { return MainActivity.BaseControl; } }
    
    public ORCV_IWFRFilterDlg(MainModel mainModel, Smt_ORCVIWFRFilter filter, EventHandler<Smt_ORCVIWFRFilter> onSelectHandler)
    {
      _mainModel = mainModel;
      // The copy is taken before any edit, so that OnBackButtonPressed can compare it with the
      // filter as edited.
      _prevFilter = filter.Copy();
      _filter = filter;
      _onSelectHandler = onSelectHandler;

      InitializeComponent();
      TextGood.Text = _filter.TextGood;
      NameEB.Text = _filter.DocName;

      _filterDate = new FilterDate(_filter.DateDoc, _filter.DateDocFrom, _filter.DateDocTo);
      _filterDate.DateChanged += new PropertyChangedEventHandler(OnChangeDate);
      _filterDate.DateFromChanged += new PropertyChangedEventHandler(OnChangeDateFrom);
      _filterDate.DateToChanged += new PropertyChangedEventHandler(OnChangeDateTo);
      expDate.AddContain(_filterDate);
      SetDateFilterTxt();

      // The third argument is the result of the ORCV rights check. The IW control below gets the
      // IWFR check in the same way.
      _filterOR = new ORCVFilterOR(_filter.SupplierName, _filter.IsByOR, mainModel.IsRight(SmtRights.ORCV, "ORCV"), _filter.ORState);
      _filterOR.FilterChanged += new EventHandler(OnChangeFilterOR);
      expOR.AddContain(_filterOR);
      SetORFilterTxt();

      _filterIW = new IWFRFilterIW(_filter.LocFromName, _filter.IsByIW, mainModel.IsRight(SmtRights.IWFR, "IWFR"));
      _filterIW.FilterChanged += new EventHandler(OnChangeFilterIW);
      expIW.AddContain(_filterIW);
      SetIWFilterTxt();
    }
    public void SetDateFilterTxt()
    {
      expDate.Text = "Дата документа" + "\n" + _filterDate.HeaderDateStr;
    }
    public void SetORFilterTxt()
    {
      expOR.Text = "Заказ поставщику" + "\n" + _filterOR.HeaderStr; 
    }
    public void SetIWFilterTxt()
    {
      expIW.Text = "Накладная на перемещение" + "\n" + _filterIW.HeaderStr;
    }
    /// <summary>
    /// Copies the current value of every control into _filter. This is the only place where NameEB
    /// and TextGood are read back, so it has to run before _filter is handed on.
    /// </summary>
    private void InvalidateFilter()
    {
      _filter.DocName = NameEB.Text.Trim();

      _filter.DateDoc = _filterDate.Date;
      _filter.DateDocFrom = _filterDate.DateFrom;
      _filter.DateDocTo = _filterDate.DateTo;

      _filter.SupplierName = _filterOR.Supplier;
      _filter.LocFromName = _filterIW.LocFrom;
      _filter.IsByOR = _filterOR.IsOn;
      _filter.IsByIW = _filterIW.IsOn;
      _filter.ORState = _filterOR.State;

      _filter.TextGood = TextGood.Text.Trim();
    }
    private void OnApply(object sender, EventArgs e)
    {
      OnApply();
    }
    private void OnApply()
    {
      InvalidateFilter();
      _onSelectHandler(null, _filter);
    }
    private void OnReset(object sender, EventArgs e)
    {
      // Whatever Reset leaves in the flags, a document type that the user has no right to is
      // forced off. The filter is passed on as it is, without reading the controls.
      _filter.Reset();
      if (!_mainModel.IsRight(SmtRights.ORCV, "ORCV"))
        _filter.IsByOR = false;
      if (!_mainModel.IsRight(SmtRights.IWFR, "IWFR"))
        _filter.IsByIW = false;
      
      _onSelectHandler(null, _filter);
    }
    protected override bool OnBackButtonPressed()
    {
      // Choosing No passes null so the caller keeps its own state; Yes copies the edit boxes into
      // _filter before passing it on.
      if (!_filter.IsEqual(_prevFilter))
        MessageBox.Show("Настройки Фильтра были изменены. Применить фильтр?", "Внимание!", MessageBoxButtons.YesNo,
          MessageBoxIcon.Question, (sndr1, ev1) =>
          {
            if (ev1 == DialogResult.No)
            {
              _onSelectHandler(null, null);
              return;
            }

            InvalidateFilter();
            _onSelectHandler(null, _filter);
          });
      else
      {
        InvalidateFilter();
        _onSelectHandler(null, _filter);
      }
      // Returning true stops the default back navigation, so closing the page is left to whoever
      // handles _onSelectHandler.
      return true;
    }

    #region Фильтр по дате документа

    /// <summary>
    /// A date is stored only while its checkbox is on and its value differs from the filter.
    /// UpdateDate then writes all three of the filter's dates back to the control. If that write
    /// raises DateChanged again, the inequality check stops the handler from running a second time.
    /// </summary>
    private void OnChangeDate(object sender, PropertyChangedEventArgs e)
    {
      if (_filterDate.IsCheckedDate)
      {
        if (_filterDate.Date != _filter.DateDoc)
        {
          _filter.SetDateDoc(_filterDate.Date);
          UpdateDate();
        }
      }

      SetDateFilterTxt();
    }
    private void OnChangeDateFrom(object sender, PropertyChangedEventArgs e)
    {
      if (_filterDate.IsCheckedDateFrom)
      {
        if (_filterDate.DateFrom != _filter.DateDocFrom)
        {
          _filter.SetDateFrom(_filterDate.DateFrom);
          UpdateDate();
        }
      }

      SetDateFilterTxt();
    }
    private void OnChangeDateTo(object sender, PropertyChangedEventArgs e)
    {
      if (_filterDate.IsCheckedDateTo)
      {
        if (_filterDate.DateTo != _filter.DateDocTo)
        {
          _filter.SetDateTo(_filterDate.DateTo);
          UpdateDate();
        }
      }

      SetDateFilterTxt();
    }

    #endregion

    #region Фильтр по OR

    private void OnChangeFilterOR(object sender, EventArgs e)
    {
      // Supplier, state and on/off are copied at once, so the IsEqual test on back already sees OR
      // edits. Both the OR header and the IW header are refreshed.
      _filter.SetSupplierName(_filterOR.Supplier);
      _filter.ORState = _filterOR.State;
      _filter.IsByOR = _filterOR.IsOn;

      SetIWFilterTxt();
      SetORFilterTxt();
    }

    #endregion

    #region Фильтр по IW

    private void OnChangeFilterIW(object sender, EventArgs e)
    {
      _filter.SetLocFromName(_filterIW.LocFrom);
      _filter.IsByIW = _filterIW.IsOn;
      
      SetIWFilterTxt();
      SetORFilterTxt();
    }

    #endregion

    private void UpdateDate()
    {
      // The control shows whatever SetDateDoc, SetDateFrom or SetDateTo stored, which may differ
      // from what was entered.
      _filterDate.Date = _filter.DateDoc;
      _filterDate.DateFrom = _filter.DateDocFrom;
      _filterDate.DateTo = _filter.DateDocTo;

      SetDateFilterTxt();
      SetORFilterTxt();
      SetIWFilterTxt();
    }

    public void SetBarcode(string barcode)
    {
      if (!string.IsNullOrEmpty(barcode))
      {
        if (!string.IsNullOrEmpty(barcode) && barcode.Length >= 3)
        {
          // The prefix match ignores case. "or|42" resets the filter, stores the whole string as
          // ScannedFullDoc and applies it at once. "AB|7" has '|' at index 2 but an unknown
          // prefix, so it only shows an error. "4601" and strings shorter than 3 characters go
          // into TextGood.
          string sPref = barcode.Substring(0, 3);
          if (sPref.ToUpper() == "OR|" || sPref.ToUpper() == "IW|")
          {
            // Reset runs before ScannedFullDoc is set, so the scanned value is not cleared.
            _filter.Reset();
            _filter.ScannedFullDoc = barcode;
            _onSelectHandler(null, _filter);
          }
          else if (barcode[2] == '|')
          {
            string sErr = string.Format("Штрихкод {0} не является штрихкодом заказа поставщику, накладной на перемещение или товара!", barcode);
            MessageBox.Show(sErr, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
          else
            TextGood.Text = barcode;
        }
        else
          TextGood.Text = barcode;
      }
    }

    protected override void OnAppearing()
    {
      base.OnAppearing();
      if (MainActivity.Instance.IsHardwareKeys)
        btLoad.Focus();
      // The handler is added on appearing and removed on disappearing, so Enter applies this
      // filter only while the page is shown.
      MainActivity.Instance._KeyDownHandler += OnKeyDown;
    }
    protected override void OnDisappearing()
    {
      base.OnDisappearing();
      MainActivity.Instance._KeyDownHandler -= OnKeyDown;
    }
    public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
    {
      if (keyCode == Android.Views.Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
        OnApply();
    }
  }

}
