/*
 * Lets code on any thread read or change Windows Forms controls by routing each request through
 * Control.Invoke to the thread that owns the control's handle. Each public method checks for a
 * null control, wraps a private worker in a matching delegate, and passes a
 * ThreadSafeControlValueType selector that tells the worker which property or item list to touch.
 * The workers switch on the selector and on the control's runtime type, and the Set methods hand
 * back the value read just before the change. Any exception from Invoke or a worker is swallowed,
 * and the caller gets a fixed default instead: an empty string, 0, false, Cursors.Default or
 * IntPtr.Zero.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVDARIA.Common.ThreadSafeControls
{
    /// <summary>
    /// Enum to determine the type of value that will be returned when called from the thread safe
    /// controls methods .
    /// </summary>
    enum ThreadSafeControlValueType
    {
        /// <summary>
        /// Selects what a private worker reads or changes; each worker handles only the members
        /// named in its own switch, so a member passed to a worker that has no case for it does
        /// nothing and yields that worker's default.
        /// </summary>
        Text,
        SelectedText,
        AddTextItem,
        RemoveTextItem,
        RemoveItemAt,
        Value,
        Minimum,
        Maximum,
        SelectedIndex,
        Visible,
        Enabled,
        Cursor,
        Width,
        Height,
        Handle
    };
    /// <summary>
    /// Common functions that allow the caller to easily set or get windows forms control
    /// items in a thread safe manor.
    /// </summary>
    public static class CThreadSafeControl
    {
        #region Delegates
        /// <summary>
        /// One delegate type per worker signature, so Control.Invoke can pass the arguments as
        /// objects and return the worker's result as an object, which the public methods cast back
        /// to the expected type.
        /// </summary>
        private delegate string SetTextDlg(Control Ctrl, string stText, ThreadSafeControlValueType ValueType);
        private delegate string GetTextDlg(Control Ctrl, ThreadSafeControlValueType ValueType);
        private delegate void RemoveTextDlg(Control Ctrl, string stText, ThreadSafeControlValueType ValueType);
        private delegate void RemoveItemIndexDlg(Control Ctrl, int nIndex, ThreadSafeControlValueType ValueType);
        private delegate int SetIntDlg(Control Ctrl, int nValue, ThreadSafeControlValueType ValueType);
        private delegate int GetIntDlg(Control Ctrl, ThreadSafeControlValueType ValueType);
        private delegate bool SetBoolDlg(Control Ctrl, bool bValue, ThreadSafeControlValueType ValueType);
        private delegate bool GetBoolDlg(Control Ctrl, ThreadSafeControlValueType ValueType);
        private delegate Cursor GetCursorDlg(Control Ctrl, ThreadSafeControlValueType ValueType);
        private delegate Cursor SetCursorDlg(Control Ctrl, Cursor Curs, ThreadSafeControlValueType ValueType);
        private delegate Control GetControlDlg(Control Ctrl);
        private delegate IntPtr GetHandleDlg(Control Ctrl);
        #endregion

        #region Public Functions

        /// <summary>
        /// Sets the text member of the control.
        /// </summary>
        /// <param name="Ctrl">The control to set the text member.</param>
        /// <param name="stText">The text to use for the text member of the control.</param>
        /// <returns>The previous string that was contained in the text member of the
        /// control specified.</returns>
        public static string SetText(Control Ctrl, string stText)
        {
			// A null control returns the same empty string as a failed call, without touching
			// Invoke.
			if (Ctrl == null)
				return "";

            string stValue;
            try
            {
                // Invoke blocks until SetTextFunc has run on the owning thread; the worker reads
                // Text before assigning, so the result is the old text: with Text "A" and stText
                // "B" the control shows "B" and "A" is returned.
                stValue = (string)Ctrl.Invoke(new SetTextDlg(SetTextFunc), Ctrl, stText, ThreadSafeControlValueType.Text);
            }
            catch
            {
                // Any exception from Invoke or the worker, for instance when the control has no
                // window handle to marshal to, ends here and yields an empty string.
                stValue = "";
            }
            return stValue;
        }

        /// <summary>
        /// Gets the text member of the control.
        /// </summary>
        /// <param name="Ctrl">The control to get the text member from.</param>
        /// <returns>The text contained in the text member of the control specified.</returns>
        public static string GetText(Control Ctrl)
        {
			if (Ctrl == null)
				return "";

            string stValue;
            try
            {
                // The read also goes through Invoke; when the caller is already on the owning
                // thread, Invoke simply runs the delegate directly.
                stValue = (string)Ctrl.Invoke(new GetTextDlg(GetTextFunc), Ctrl, ThreadSafeControlValueType.Text);
            }
            catch
            {
                stValue = "";
            }
            return stValue;
        }
        

        /// <summary>
        /// Writes Value on a NumericUpDown or TrackBar and returns the previous Value; a ListBox or
        /// ComboBox is left alone and gives 0, and any other control type gets the number written
        /// into its Text.
        /// </summary>
        public static int SetIntegerValue(Control Ctrl, int nValue)
        {
			if (Ctrl == null)
				return 0;
			
			int nVal;
            try
            {
                // Example on a TrackBar with range 0..10 and Value 4: nValue 7 sets Value to 7 and
                // returns 4; nValue 12 is outside the range, so Value stays 4 and 4 is still
                // returned.
                nVal=(int)Ctrl.Invoke(new SetIntDlg(SetIntegerValueFunc), Ctrl, nValue, ThreadSafeControlValueType.Value);				
            }
            catch
            {				
				// Failures return 0, the same number a control whose previous value was 0 gives.
				nVal = 0;
            }
			return nVal;
        }

		/// <summary>
		/// Reads Value from a NumericUpDown or TrackBar, parses Text for control types other than
		/// ListBox and ComboBox (which give 0), and returns 0 for a null control or a failed call.
		/// </summary>
		public static int GetIntegerValue(Control Ctrl)
		{
			if (Ctrl == null)
				return 0;

            int nValue;
            try
            {
                // For a NumericUpDown the decimal Value is cast to int, which drops the fraction:
                // 3.75 reads as 3.
                nValue = (int)Ctrl.Invoke(new GetIntDlg(GetIntegerValueFunc), Ctrl, ThreadSafeControlValueType.Value);
            }
            catch
            {
				nValue = 0;
            }
			return nValue;
        }


		/// <summary>
		/// Changes Minimum on a NumericUpDown or TrackBar and returns the old Minimum; every other
		/// control type is left unchanged and 0 is returned.
		/// </summary>
		public static int SetIntegerMinimum(Control Ctrl, int nValue)
		{
			if (Ctrl == null)
				return 0;

            int nVal;
            try
            {
                // The new minimum is passed on without comparing it to Value or Maximum; how those
                // are reconciled is up to the control's own property setter, and any exception it
                // throws becomes 0 here.
                nVal = (int)Ctrl.Invoke(new SetIntDlg(SetIntegerValueFunc), Ctrl, nValue, ThreadSafeControlValueType.Minimum);
            }
            catch
            {
                nVal = 0;
            }
			return nVal;
		}

		/// <summary>
		/// Returns Minimum for a NumericUpDown (cast to int) or a TrackBar; other control types, a
		/// null control and failures give 0.
		/// </summary>
		public static int GetIntegerMinimum(Control Ctrl)
		{
			if (Ctrl == null)
				return 0;

			int nValue;
            try
            {
                nValue = (int)Ctrl.Invoke(new GetIntDlg(GetIntegerValueFunc), Ctrl, ThreadSafeControlValueType.Minimum);
            }
            catch
            {
				nValue = 0;
            }
			return nValue;
		}

        /// <summary>
        /// Same path as SetIntegerMinimum with the Maximum selector: the old Maximum comes back and
        /// the new one is stored without a range check.
        /// </summary>
        public static int SetIntegerMaximum(Control Ctrl, int nValue)
        {
			if (Ctrl == null)
				return 0;

			int nVal;
            try
            {
                nVal = (int)Ctrl.Invoke(new SetIntDlg(SetIntegerValueFunc), Ctrl, nValue, ThreadSafeControlValueType.Maximum);
            }
            catch
            {
				nVal = 0;
            }
			return nVal;
		}

		/// <summary>
		/// Returns Maximum for a NumericUpDown or TrackBar, and 0 for every other case.
		/// </summary>
		public static int GetIntegerMaximum(Control Ctrl)
		{
			if (Ctrl == null)
				return 0;

			int nValue;
            try
            {
                nValue = (int)Ctrl.Invoke(new GetIntDlg(GetIntegerValueFunc), Ctrl, ThreadSafeControlValueType.Maximum);
            }
            catch
            {
				nValue = 0;
            }
            return nValue;
        }
		
        /// <summary>
        /// Returns nothing, unlike the other setters; for the Width selector the worker records no
        /// previous value anyway, and errors are dropped.
        /// </summary>
        public static void SetControlWidth(Control Ctrl, int nValue)
        {
			try
            {
				// The null check sits inside the try here, but a null control still just does
				// nothing.
				if (Ctrl != null)
	                Ctrl.Invoke(new SetIntDlg(SetIntegerValueFunc), Ctrl, nValue, ThreadSafeControlValueType.Width);
            }
            catch
            {
            }
        }

		/// <summary>
		/// Returns the current Width of any control type, or 0 for a null control or a failed call.
		/// </summary>
		public static int GetControlWidth(Control Ctrl)
		{
			if (Ctrl == null)
				return 0;

            int nValue;
            try
            {
                // Width is read in the trailing switch of GetIntegerValueFunc, which runs for
                // every control type after the type-specific branches.
                nValue = (int)Ctrl.Invoke(new GetIntDlg(GetIntegerValueFunc), Ctrl, ThreadSafeControlValueType.Width);
            }
            catch
            {
				nValue = 0;
            }
			return nValue;
        }

		/// <summary>
		/// Height counterpart of SetControlWidth; the previous height is not reported.
		/// </summary>
		public static void SetControlHeight(Control Ctrl, int nValue)
		{
			try
            {
				if (Ctrl != null)
	                Ctrl.Invoke(new SetIntDlg(SetIntegerValueFunc), Ctrl, nValue, ThreadSafeControlValueType.Height);
            }
            catch
            {
            }
		}

		/// <summary>
		/// Returns the current Height of any control type, or 0 for a null control or a failed
		/// call.
		/// </summary>
		public static int GetControlHeight(Control Ctrl)
		{
			if (Ctrl == null)
				return 0;

			int nValue;
            try
            {
                nValue = (int)Ctrl.Invoke(new GetIntDlg(GetIntegerValueFunc), Ctrl, ThreadSafeControlValueType.Height);
            }
            catch
            {
				nValue = 0;
            }
			return nValue;
        }

        /// <summary>
        /// Sets the selected index for a ListBox or ComboBox control.
        /// Does not work for other types of controls.
        /// </summary>
        /// <param name="Ctrl">The control to set the selected index.</param>
        /// <param name="nValue">The selected index increasing starting from 0</param>
        /// <returns>The previous selected index.</returns>
        public static int SetSelectedIndex(Control Ctrl, int nValue)
        {
            if (Ctrl == null)
                return 0;

            int nIndex = 0;
            try
            {                
                // For a ListBox or ComboBox the worker returns the old SelectedIndex, -1 when
                // nothing was selected, and only assigns when nValue is below the item count;
                // other control types keep their state and give 0.
                nIndex = (int)Ctrl.Invoke(new SetIntDlg(SetIntegerValueFunc), Ctrl, nValue, ThreadSafeControlValueType.SelectedIndex);
            }
            catch
            {
                // A failure returns 0, the same value as when the first item was the previous
                // selection.
                nIndex = 0;
            }
            return nIndex;
        }

        /// <summary>
        /// Gets the index of the selected item from a ListBox or ComboBox.
        /// Does not work for other types of controls.
        /// </summary>
        /// <param name="Ctrl">The control to get the index.</param>
        /// <returns>The selected index.</returns>
        public static int GetSelectedIndex(Control Ctrl)
        {
            if (Ctrl == null)
                return 0;

            int nIndex = 0;
            try
            {
                // A ListBox or ComboBox gives -1 when nothing is selected; a null control, another
                // control type or a failure gives 0.
                nIndex = (int)Ctrl.Invoke(new GetIntDlg(GetIntegerValueFunc), Ctrl, ThreadSafeControlValueType.SelectedIndex);
            }
            catch
            {
                nIndex = 0;
            }
            return nIndex;
        }

       /// <summary>
        /// Gets the text of the selected item from a ListBox or ComboBox.
        /// Does not work for other types of controls.
        /// </summary>
        /// <param name="Ctrl">The control to get the text from.</param>
        /// <returns>The selected text.</returns>
        public static string GetSelectedText(Control Ctrl)
        {
            if (Ctrl == null)
                return "";

            string stValue;
            try
            {
                // GetItemText turns the selected item into its display text, so DisplayMember and
                // formatting apply rather than a plain ToString.
                stValue = (string)Ctrl.Invoke(new GetTextDlg(GetTextFunc), Ctrl, ThreadSafeControlValueType.SelectedText);
            }
            catch
            {
                stValue = "";
            }
            return stValue;
        }

        /// <summary>
        /// Adds the text as a new item to a ListBox or
        /// ComboBox.  Does Nothing for other types of controls.
        /// </summary>
        /// <param name="Ctrl">The control to add the item to.</param>
        /// <param name="stText">The text of the item to add to the control.</param>
        public static void AddTextItem(Control Ctrl, string stText)
        {
            try
            {
                // The string itself becomes the new item; for control types other than ListBox and
                // ComboBox the worker leaves the control untouched.
                if (Ctrl != null)
                    Ctrl.Invoke(new SetTextDlg(SetTextFunc), Ctrl, stText, ThreadSafeControlValueType.AddTextItem);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the specified text from a ListBox or ComboBox.  Does nothing
        /// for other types of controls.
        /// </summary>
        /// <param name="Ctrl">The control to remove the item from.</param>
        /// <param name="stText">The text to remove from the control.</param>
        public static void RemoveTextItem(Control Ctrl, string stText)
        {
            try
            {
                // The worker removes an item equal to the given string, not one that merely
                // displays the same text; with duplicates, one matching item goes per call.
                if (Ctrl != null)
                    Ctrl.Invoke(new RemoveTextDlg(RemoveTextFunc), Ctrl, stText, ThreadSafeControlValueType.RemoveTextItem);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the item at the specified index from a ListBox or ComboBox.  Does nothing
        /// for other types of controls.
        /// </summary>
        /// <param name="Ctrl">The control to remove the item from.</param>
        /// <param name="nIndex">The index of the item to remove from the control.  Indexing starts at 0.</param>
        public static void RemoveItemAt(Control Ctrl, int nIndex)
        {
            try
            {
                // The worker checks the index against 0..Count-1 and ignores anything outside that
                // range instead of throwing.
                if (Ctrl != null)
                    Ctrl.Invoke(new RemoveItemIndexDlg(RemoveItemIndexFunc), Ctrl, nIndex, ThreadSafeControlValueType.RemoveItemAt);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the visible member of the control.
        /// </summary>
        /// <param name="Ctrl">The control to set the visible member.</param>
        /// <param name="bVisible">Set this to true to make the control visible.</param>
        /// <returns>The previous value</returns>
        public static bool SetVisible(Control Ctrl, bool bVisible)
        {
			if (Ctrl == null)
				return false;

            bool bValue;
            try
            {
                // Returns the Visible value read before the assignment; a null control or a
                // failure returns false, the same value a previously hidden control gives.
                bValue = (bool)Ctrl.Invoke(new SetBoolDlg(SetBoolFunc), Ctrl, bVisible, ThreadSafeControlValueType.Visible);
            }
            catch
            {
                bValue = false;
            }
            return bValue;
        }
        /// <summary>
        /// Gets the visible member of the control.
        /// </summary>
        /// <param name="Ctrl">The control to get the visible member from.</param>
        /// <returns>The visible member from the specified control.</returns>
        public static bool GetVisible(Control Ctrl)
        {
			if (Ctrl == null)
				return false;

            bool bValue;
            try
            {
                // Read on the owning thread; a control inside a hidden parent reads false here
                // even if its own flag is set.
                bValue = (bool)Ctrl.Invoke(new GetBoolDlg(GetBoolFunc), Ctrl, ThreadSafeControlValueType.Visible);
            }
            catch
            {
                bValue = false;
            }
            return bValue;
        }
        /// <summary>
        /// Sets the enabled member of the control.
        /// </summary>
        /// <param name="Ctrl">The control to set the enabled member.</param>
        /// <param name="bEnabled">Set this to true to enable the control, false to turn off the control.</param>
        /// <returns>The previous value</returns>
        public static bool SetEnabled(Control Ctrl, bool bEnabled)
        {
			if (Ctrl == null)
				return false;

            bool bValue;
            try
            {
                // Returns the Enabled value read before the assignment, or false for a null
                // control or a failed call.
                bValue = (bool)Ctrl.Invoke(new SetBoolDlg(SetBoolFunc), Ctrl, bEnabled, ThreadSafeControlValueType.Enabled);
            }
            catch
            {
                bValue = false;
            }
            return bValue;
        }
        /// <summary>
        /// Gets the enabled member of the control.
        /// </summary>
        /// <param name="Ctrl">The control to get the enabled member from.</param>
        /// <returns>The enabled member from the specified control.</returns>
        public static bool GetEnabled(Control Ctrl)
        {
			if (Ctrl == null)
				return false;

            bool bValue;
            try
            {
                // A control inside a disabled parent reads false here as well.
                bValue = (bool)Ctrl.Invoke(new GetBoolDlg(GetBoolFunc), Ctrl, ThreadSafeControlValueType.Enabled);
            }
            catch
            {
                bValue = false;
            }
            return bValue;
        }

        /// <summary>
        /// Swaps the control's cursor on the owning thread and returns the one it replaced, so a
        /// caller can put it back later by passing it to SetCursor again; Cursors.Default is
        /// returned for null controls and failures.
        /// </summary>
        public static Cursor SetCursor(Control Ctrl, Cursor Curs)
        {
			if (Ctrl == null)
				return Cursors.Default;

			Cursor PrevCursor;
            try
            {
                // Curs is assigned as given; the worker returns the cursor it read before the
                // assignment.
                PrevCursor=(Cursor)Ctrl.Invoke(new SetCursorDlg(SetCursorFunc), Ctrl, Curs, ThreadSafeControlValueType.Cursor);
            }
            catch
            {
				PrevCursor = Cursors.Default;
            }
			return PrevCursor;
        }
		/// <summary>
		/// Returns the control's Cursor, or Cursors.Default for a null control or a failed Invoke.
		/// </summary>
		public static Cursor GetCursor(Control Ctrl)
		{
			if (Ctrl == null)
				return Cursors.Default;

			Cursor CurrCursor;
            try
            {
                CurrCursor = (Cursor)Ctrl.Invoke(new GetCursorDlg(GetCursorFunc), Ctrl, ThreadSafeControlValueType.Cursor);
            }
            catch
            {
				CurrCursor = Cursors.Default;
            }
			return CurrCursor;
		}

		/// <summary>
		/// Returns the window handle stored in the control instance.
		/// </summary>
		/// <param name="Ctrl">The control to retrieve the handle.</param>
		/// <returns>The window handle or NULL if the control does not have a valid handle.</returns>
		static public IntPtr GetHandle(Control Ctrl)
		{
			if (Ctrl == null)
				return IntPtr.Zero;
			
			IntPtr Handle;
			try
            {
                // GetHandleDlg carries no selector; the worker reads the handle on the owning
                // thread.
                Handle = (IntPtr)Ctrl.Invoke(new GetHandleDlg(GetHandleFunc), Ctrl);
            }
            catch
            {
                // IntPtr.Zero covers both a null control and any failure.
                Handle = IntPtr.Zero;
            }
			return Handle;
		}
        #endregion

        #region Private Functions
        /// <summary>
        /// Runs on the owning thread via Invoke: Text swaps the control's text and returns the old
        /// value; AddTextItem appends to a ListBox or ComboBox and returns an empty string; any
        /// other selector does nothing and returns an empty string.
        /// </summary>
        private static string SetTextFunc(Control Ctrl, string stText, ThreadSafeControlValueType ValueType)
        {
            if (Ctrl == null)
                return "";

            string stCurrentValue = "";
            switch (ValueType)
            {
                case ThreadSafeControlValueType.Text:
                    stCurrentValue = Ctrl.Text;
                    Ctrl.Text = stText;
                    break;
                case ThreadSafeControlValueType.AddTextItem:
                    // Only ListBox and ComboBox have an item list here; any other control type
                    // falls through and is left unchanged.
                    if (Ctrl is ListBox)
                    {
                        ListBox lBox = Ctrl as ListBox;
                        if (lBox != null)
                            lBox.Items.Add(stText);
                    }
                    else if (Ctrl is ComboBox)
                    {
                        ComboBox cBox = Ctrl as ComboBox;
                        if (cBox != null)
                            cBox.Items.Add(stText);
                    }
                    break;
                default:
                    break;
            }
            
            return stCurrentValue;
        }
        private static string GetTextFunc(Control Ctrl, ThreadSafeControlValueType ValueType)
        {
            if (Ctrl == null)
                return "";

            string stCurrentValue = "";
            switch (ValueType)
            {
                case ThreadSafeControlValueType.Text:
                    stCurrentValue = Ctrl.Text;
                    break;
                case ThreadSafeControlValueType.SelectedText:
                    // SelectedText means the selected item of a ListBox or ComboBox, not
                    // highlighted text in an edit box; other control types give an empty string.
                    if (Ctrl is ListBox)
                    {
                        ListBox lBox = Ctrl as ListBox;
                        if (lBox != null)
                            stCurrentValue = lBox.GetItemText(lBox.SelectedItem);
                    }
                    else if (Ctrl is ComboBox)
                    {
                        ComboBox cBox = Ctrl as ComboBox;
                        if (cBox != null)
                            stCurrentValue = cBox.GetItemText(cBox.SelectedItem);
                    }
                    break;
                default:
                    break;
            }
            return stCurrentValue;
        }

        /// <summary>
        /// Acts only for the RemoveTextItem selector, and only on a ListBox or ComboBox; everything
        /// else returns without changes.
        /// </summary>
        private static void RemoveTextFunc(Control Ctrl, string stText, ThreadSafeControlValueType ValueType)
        {
            if (Ctrl == null)
                return;

            switch (ValueType)
            {
                case ThreadSafeControlValueType.RemoveTextItem:
                    if (Ctrl is ListBox)
                    {
                        ListBox lBox = Ctrl as ListBox;
                        if (lBox != null)
                            lBox.Items.Remove(stText);
                    }
                    else if (Ctrl is ComboBox)
                    {
                        ComboBox cBox = Ctrl as ComboBox;
                        if (cBox != null)
                            cBox.Items.Remove(stText);
                    }
                    break;

                default:
                    break;
            }
        }
        private static void RemoveItemIndexFunc(Control Ctrl, int nIndex, ThreadSafeControlValueType ValueType)
        {
            if (Ctrl == null)
                return;

            switch (ValueType)
            {
                case ThreadSafeControlValueType.RemoveItemAt:
                    if (Ctrl is ListBox)
                    {
                        ListBox lBox = Ctrl as ListBox;
                        if (lBox != null)
                        {
                            // Bounds check before RemoveAt: with 3 items, indexes 0, 1 and 2
                            // remove an item, while -1 or 3 leave the list as it is.
                            if ((nIndex >= 0) && (nIndex < lBox.Items.Count))
                                lBox.Items.RemoveAt(nIndex);
                        }
                    }
                    else if (Ctrl is ComboBox)
                    {
                        ComboBox cBox = Ctrl as ComboBox;
                        if (cBox != null)
                        {
                            if ((nIndex >= 0) && (nIndex < cBox.Items.Count))
                                cBox.Items.RemoveAt(nIndex);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Dispatches first on control type (NumericUpDown, TrackBar, ListBox, ComboBox, then any
        /// other control) for Value, Minimum, Maximum and SelectedIndex, and afterwards applies
        /// Width or Height to any control. Returns the value read before the change, or 0 where
        /// nothing was read.
        /// </summary>
        private static int SetIntegerValueFunc(Control Ctrl, int nValue, ThreadSafeControlValueType ValueType)
        {
            if (Ctrl == null)
                return 0;

            int nPrevValue = 0;
            if (Ctrl is NumericUpDown)
            {
                NumericUpDown nud = Ctrl as NumericUpDown;
                if (nud != null)
                {
                    switch (ValueType)
                    {
                        case ThreadSafeControlValueType.Value:
                            // The old value is cast to int; the new one is written only when it
                            // lies inside the int-cast range: with Minimum 0 and Maximum 100, 50
                            // is written and 150 is ignored, yet the old value is returned either
                            // way.
                            nPrevValue = (int)nud.Value;
                            if ((nValue >= (int)nud.Minimum) && (nValue <= (int)nud.Maximum))
                                nud.Value = nValue;
                            break;
                        case ThreadSafeControlValueType.Minimum:
                            nPrevValue = (int)nud.Minimum;
                            // Minimum and Maximum are written as given, with no check against each
                            // other or against Value.
                            nud.Minimum = nValue;
                            break;
                        case ThreadSafeControlValueType.Maximum:
                            nPrevValue = (int)nud.Maximum;
                            nud.Maximum = nValue;
                            break;
                        default:
                            break;
                    }

                }
            }
            else if (Ctrl is TrackBar)
            {
                TrackBar tbar = Ctrl as TrackBar;
                if (tbar != null)
                {
                    switch (ValueType)
                    {
                        case ThreadSafeControlValueType.Value:
                            // TrackBar values are already int, so no truncation happens here,
                            // unlike the NumericUpDown branch.
                            nPrevValue = tbar.Value;
                            if ((nValue >= tbar.Minimum) && (nValue <= tbar.Maximum))
                                tbar.Value = nValue;
                            break;
                        case ThreadSafeControlValueType.Minimum:
                            nPrevValue = tbar.Minimum;
                            tbar.Minimum = nValue;
                            break;
                        case ThreadSafeControlValueType.Maximum:
                            nPrevValue = tbar.Maximum;
                            tbar.Maximum = nValue;
                            break;
                        default:
                            break;
                    }

                }
            }
            else if (Ctrl is ListBox)
            {
                ListBox lb = Ctrl as ListBox;
                if (lb != null)
                {
                    if (ValueType == ThreadSafeControlValueType.SelectedIndex)
                    {
                        // The previous index is read first, so -1 comes back when nothing was
                        // selected.
                        nPrevValue = lb.SelectedIndex;
                        try
                        {
                            // Only the upper bound is checked: an index at or above Count is
                            // skipped, -1 reaches the setter and clears the selection, and an
                            // exception the setter throws for other negative values is swallowed
                            // so the previous index is still returned.
                            if (nValue < lb.Items.Count)
                                lb.SelectedIndex = nValue;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else if (Ctrl is ComboBox)
            {
                ComboBox cb = Ctrl as ComboBox;
                if (cb != null)
                {
                    if (ValueType == ThreadSafeControlValueType.SelectedIndex)
                    {
                        // Same rules as the ListBox branch: -1 is returned when nothing was
                        // selected, and only indexes below Count are assigned.
                        nPrevValue = cb.SelectedIndex;
                        try
                        {
                            if (nValue < cb.Items.Count)
                                cb.SelectedIndex = nValue;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else
            {
                // Any other control type stores the number as text, which GetIntegerValueFunc
                // parses back: 42 becomes "42".
                if ((Ctrl != null) && (ValueType == ThreadSafeControlValueType.Value))
                    Ctrl.Text = nValue.ToString();
            }

            // Runs after the type dispatch for every control, so Width and Height work on any
            // control type; their previous value is not recorded and 0 is returned.
            switch (ValueType)
            {
                case ThreadSafeControlValueType.Width:
                    Ctrl.Width = nValue;
                    break;
                case ThreadSafeControlValueType.Height:
                    Ctrl.Height = nValue;
                    break;
                default:
                    break;
            }
			return nPrevValue;
        }

        /// <summary>
        /// Read-only mirror of SetIntegerValueFunc: the same type dispatch, then Width or Height
        /// for any control, and 0 where no case applies.
        /// </summary>
        private static int GetIntegerValueFunc(Control Ctrl, ThreadSafeControlValueType ValueType)
        {
            if (Ctrl == null)
                return 0;

            int nValue = 0;
            if (Ctrl is NumericUpDown)
            {
                NumericUpDown nud = Ctrl as NumericUpDown;
                if (nud != null)
                {
                    switch (ValueType)
                    {
                        case ThreadSafeControlValueType.Value:
                            nValue = (int)nud.Value;
                            break;
                        case ThreadSafeControlValueType.Minimum:
                            nValue = (int)nud.Minimum;
                            break;
                        case ThreadSafeControlValueType.Maximum:
                            nValue = (int)nud.Maximum;
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (Ctrl is TrackBar)
            {
                TrackBar tbar = Ctrl as TrackBar;
                if (tbar != null)
                {
                    switch (ValueType)
                    {
                        case ThreadSafeControlValueType.Value:
                            nValue = tbar.Value;
                            break;
                        case ThreadSafeControlValueType.Minimum:
                            nValue = tbar.Minimum;
                            break;
                        case ThreadSafeControlValueType.Maximum:
                            nValue = tbar.Maximum;
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (Ctrl is ListBox)
            {
                ListBox lb = Ctrl as ListBox;
                if (lb != null)
                {
                    if (ValueType == ThreadSafeControlValueType.SelectedIndex)
                    {
                        // -1 when the ListBox has no selection.
                        nValue = lb.SelectedIndex;
                    }
                }
            }
            else if (Ctrl is ComboBox)
            {
                ComboBox cb = Ctrl as ComboBox;
                if (cb != null)
                {
                    if (ValueType == ThreadSafeControlValueType.SelectedIndex)
                    {
                        nValue = cb.SelectedIndex;
                    }
                }
            }
            else
            {
                if ((Ctrl != null) && (ValueType == ThreadSafeControlValueType.Value))
                {
                    try
                    {
                        // Text must hold a whole number: "42" gives 42, while "4.2", "" or "abc"
                        // throw and give 0.
                        nValue = Convert.ToInt32(Ctrl.Text);
                    }
                    catch
                    {
                        nValue = 0;
                    }
                }
            }

            switch (ValueType)
            {
                case ThreadSafeControlValueType.Width:
                    nValue = Ctrl.Width;
                    break;
                case ThreadSafeControlValueType.Height:
                    nValue = Ctrl.Height;
                    break;
                default:
                    break;
            }

			return nValue;			
        }

        /// <summary>
        /// Swaps Visible or Enabled and returns the value read first; any other selector leaves the
        /// control untouched and returns false.
        /// </summary>
        private static bool SetBoolFunc(Control Ctrl, bool bValue, ThreadSafeControlValueType ValueType)
        {
            if (Ctrl == null)
                return false;

            bool bPrevValue = false;
            switch (ValueType)
            {
                case ThreadSafeControlValueType.Visible:
                    // Visible reads false while a parent is hidden, so the returned previous value
                    // can be false even when the control's own flag was set.
                    bPrevValue = Ctrl.Visible;
                    Ctrl.Visible = bValue;
                    break;
                case ThreadSafeControlValueType.Enabled:
                    // Enabled likewise reads false while a parent is disabled, whatever the
                    // control's own setting.
                    bPrevValue = Ctrl.Enabled;
                    Ctrl.Enabled = bValue;
                    break;
                default:
                    break;
            }
			return bPrevValue;
        }

        /// <summary>
        /// Returns Visible or Enabled for the matching selector, false for any other.
        /// </summary>
        private static bool GetBoolFunc(Control Ctrl, ThreadSafeControlValueType ValueType)
        {
            if (Ctrl == null)
                return false;

            bool bCurrValue = false;
            switch (ValueType)
            {
                case ThreadSafeControlValueType.Visible:
                    bCurrValue = Ctrl.Visible;
                    break;
                case ThreadSafeControlValueType.Enabled:
                    bCurrValue = Ctrl.Enabled;
                    break;
                default:
                    break;
            }
            return bCurrValue;
        }

        /// <summary>
        /// Only the Cursor selector does anything; the old cursor is captured before Curs is
        /// assigned so the caller can restore it.
        /// </summary>
        private static Cursor SetCursorFunc(Control Ctrl,  Cursor Curs, ThreadSafeControlValueType ValueType)
        {
			if (Ctrl == null)
				return Cursors.Default;

			Cursor PreviousCurs = Cursors.Default;

            switch (ValueType)
            {
				case ThreadSafeControlValueType.Cursor:
					PreviousCurs=Ctrl.Cursor;
					Ctrl.Cursor = Curs;
					break;
                default:
                    break;
            }
			return PreviousCurs;
        }

		/// <summary>
		/// Returns the control's cursor for the Cursor selector, Cursors.Default for any other.
		/// </summary>
		private static Cursor GetCursorFunc(Control Ctrl, ThreadSafeControlValueType ValueType)
		{
			if (Ctrl == null)
				return Cursors.Default;

			Cursor CurrentCurs = Cursors.Default;

			switch (ValueType)
			{
				case ThreadSafeControlValueType.Cursor:
					CurrentCurs = Ctrl.Cursor;
					break;
				default:
					break;
			}
			return CurrentCurs;
		}

		private static IntPtr GetHandleFunc(Control Ctrl)
		{
			if (Ctrl == null)
				return IntPtr.Zero;

			// Reading Handle here, on the owning thread, creates the window handle if it does not
			// exist yet.
			return Ctrl.Handle;
		}
        #endregion
    }
}
