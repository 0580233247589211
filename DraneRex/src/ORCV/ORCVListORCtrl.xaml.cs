/*
 * A Xamarin.Forms view that lists Smt_OR rows in ORRowsView with a fixed row height. Tapping a
 * row's layout highlights its cell, selects that row and, when the row shows a check, flips
 * IsChecked. The list's selection change then stores SelectedItem and raises Selected. _oldCell
 * remembers the highlighted cell so the next tap can reset its color.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneRex.Droid;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORCV;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ORCVListORCtrl : ContentView
{
	private ViewCell _oldCell;

	public Smt_OR SelectedItem { get; set; }

	public event EventHandler Selected;

	private void OnSelected(EventArgs e)
	{
		if (this.Selected != null)
		{
			this.Selected(this, e);
		}
	}

	public ObservableCollection<Smt_OR> DocRows
	{
		get
		{
			// Yields null when ItemsSource holds anything other than an ObservableCollection of
			// Smt_OR.
			return this.ORRowsView.ItemsSource as ObservableCollection<Smt_OR>;
		}
		set
		{
			this.ORRowsView.ItemsSource = value;
		}
	}

	public IEnumerable<Smt_OR> CheckedItems
	{
		get
		{
			if (this.DocRows != null)
			{
				// The query is deferred, so IsChecked is read when the caller enumerates it.
				return from x in this.DocRows
					where x.IsChecked
					select x;
			}
			return null;
		}
	}

	public List<Smt_OR> DocRowsDoc
	{
		get
		{
			// Builds a new list each call, and returns an empty list rather than null when there
			// are no rows.
			List<Smt_OR> list = new List<Smt_OR>();
			if (this.DocRows != null && this.DocRows.Count > 0)
			{
				foreach (Smt_OR docRow in this.DocRows)
				{
					list.Add(docRow);
				}
				return list;
			}
			return list;
		}
	}

	public ORCVListORCtrl()
	{
		this.InitializeComponent();
		this.BodyStackList.BackgroundColor = DraneRex.Controls.BaseControl.BtDisableColor;
		this.ORRowsView.HasUnevenRows = false;
		// Convert.ToInt32 rounds to the nearest integer, so a TextHeight of 20 gives 20 × 3.9 =
		// 78.
		this.ORRowsView.RowHeight = Convert.ToInt32((double)MainActivity.BaseControl.TextHeight * 3.9);
	}

	public void SetDocList(List<Smt_OR> docs)
	{
		this.DocRows = new ObservableCollection<Smt_OR>(docs);
	}

	private void OnCellClicked(object sender, EventArgs e)
	{
		try
		{
			if (sender == null)
			{
				return;
			}
			StackLayout source = (StackLayout)sender;
			if (this._oldCell != null)
			{
				this._oldCell.View.BackgroundColor = DraneRex.Controls.BaseControl.EditColor;
				this._oldCell = null;
			}
			if (source != null)
			{
				ViewCell cell = null;
				// The tapped layout may sit one to three levels below its ViewCell, so each level
				// is checked in turn.
				if (source.Parent.GetType() == typeof(ViewCell))
				{
					cell = (ViewCell)source.Parent;
				}
				else if (source.Parent.Parent.GetType() == typeof(ViewCell))
				{
					cell = (ViewCell)source.Parent.Parent;
				}
				else if (source.Parent.Parent.Parent.GetType() == typeof(ViewCell))
				{
					cell = (ViewCell)source.Parent.Parent.Parent;
				}
				if (cell != null && cell.View != null)
				{
					Smt_OR smt_OR = cell.BindingContext as Smt_OR;
					// Tapping the row that is already selected leaves its check as it is, but
					// still re-highlights the cell.
					if (smt_OR != null && this.ORRowsView.SelectedItem != smt_OR)
					{
						this.ORRowsView.SelectedItem = smt_OR;
						if (smt_OR.IsShowCheck)
						{
							smt_OR.IsChecked = !smt_OR.IsChecked;
						}
					}
					cell.View.BackgroundColor = DraneRex.Controls.BaseControl.BackGroundColor;
					this._oldCell = cell;
				}
			}
		}
		catch (Exception)
		{
		}
	}

	private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
	{
		// A null selection raises nothing, so clearing the selection does not fire Selected.
		if (e.SelectedItem != null)
		{
			this.SelectedItem = e.SelectedItem as Smt_OR;
			this.OnSelected(e);
		}
	}

	public void SetSelectedItem(Smt_Doc doc)
	{
		this.ORRowsView.SelectedItem = doc;
	}

	public void ScrollTo(Smt_Doc doc)
	{
		this.ORRowsView.ScrollTo(doc, ScrollToPosition.MakeVisible, animated: false);
	}

	public void SetScrollHeight()
	{
		// Reads the container's laid-out Height, so this belongs after layout has run.
		this.ORRowsView.HeightRequest = this.BodyStackList.Height;
	}

	public static List<Smt_OR> FromDocList(List<Smt_Doc> docs)
	{
		// Converts each element with a cast, keeping order and count.
		return docs.ConvertAll((Smt_Doc d) => (Smt_OR)d);
	}

	public static List<Smt_Doc> FromORList(List<Smt_OR> docs)
	{
		return docs.ConvertAll<Smt_Doc>((Smt_OR d) => d);
	}
}
