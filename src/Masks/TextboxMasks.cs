using System;
using System.Windows.Forms;

namespace XRC_9000_Launcher.Masks
{
    #region Class TextboxMasks

    /// <summary>
    /// This class contains common methods used by the masked textbox types
    /// This class is not intended to be instantiated and only contains 
    /// common methods used by other textbox masking classes
    /// </summary>
    public class TextboxMasks
	{

        #region IPmask
        // This method is the procedure for masking an textbox IP address frame.
        // This method enforces all IP format rules, allowing only digits, and for
        // the last digit to be NOT a period.

        // A valid IP address will not be "...", but will contain 4 3-digit ranges.
        // For example, 000.000.000.000, the minimum valid IP address range, 127.0.0.1,
        // or 255.255.255.255, the maximum value for all 4 octets.

        // FUNCTION:  To trap only the keys allowed for this low-level masking of an
        // entry field to accept only a non-zero IP address value instead of the "...".

        // This masking is utilized to filter only the keys necessary to allow and 
        // build an IPv4, negotiable IP Address string


        public static void IpMask(TextBox obj, KeyEventArgs e)
        {
            // The selection is captured before any edit because rewriting Text resets the caret,
            // and selStart is written back at the end.
            int selStart;
            int selectionLength;
            selStart = obj.SelectionStart;
            selectionLength = obj.SelectionLength;

            
            //This first section gets only allowed keys to be handled
            //Getting rid of left, right, home, and end
            //Getting rid of space,
            //Getting rid of NumPad decimal
            //Getting rid of Shift and period
            //This makes it so I get rid of KeyMods and am left only with
            //What is allowed to pass through the IP mask
            if (e.KeyCode != Keys.Left 
                && e.KeyCode != Keys.Right 
                && e.KeyCode != Keys.Home 
                && e.KeyCode != Keys.End 
                && e.KeyCode != Keys.Space)
            {
                //Test to make sure there is not a shift modifier; the period and
                //decimal keys without Shift pass on and only move the cursor past
                //a period, as the mask puts the periods in for us
                if (!e.Shift)
                {
                    // Index of the first period at or after the caret and of the period before it,
                    // which together bound the octet being typed in.
                    int first_period;
                    int last_period;

                    #region This block is the main meat of the area we are in
                    //If the cursor location is not at the end of the textbox text
                    //We allow only numbers to be entered as the textmask will handle
                    //the period stuff for us since we are not at the end of the
                    //string.
                    if (selStart < obj.TextLength)
                    {
                        #region BaseInterior Code
                        //If we use back or delete to perform editing, we want to get
                        //rid of those keys, so I check for that right now and pass
                        //them by until later.  Ugly, but it works
                        if (e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete)
                        {
                            //Test to ensure that our key CODE is a regular key of 
                            //between 0-9, and NOT a system/numPadder key
                            if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                                || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
                            {
                                #region Code interior

                                // Holds successive period positions while scanning forward to the
                                // one just before the caret.
                                int next_period = 0;
                                int j;

                                //The top part of this if statement compares 
                                //the cursor to our first period, of which we
                                //really only want one instance of
                                //count the number of chars from the first index of the "."

                                if (selectionLength == obj.TextLength)
                                {
                                    // A selection covering the whole text resets the box to the
                                    // empty mask, so the three periods are always kept.
                                    obj.Text = "...";
                                }
                                else
                                {
                                    // Only non-period characters in the selection are removed;
                                    // after each removal j steps back so the shifted character is
                                    // checked again.
                                    if (selectionLength >= 1)
                                    {
                                        // A selection length of 1 or more implies a selection
                                        for (j = selStart; j < (selStart + selectionLength); j++)
                                        {
                                            // Need to make sure any deletion does not contain a .
                                            if (obj.Text.Substring(j, 1) != ".")
                                            {
                                                obj.Text = obj.Text.Remove(j, 1);
                                                --j;
                                                // Decrease selection length
                                                --selectionLength; 
                                            }
                                        }
                                    }
                                }


                                

                                // Walks from the start to the last period before first_period;
                                // last_period stays 0 when the caret is inside the first octet.
                                last_period = 0;
                                first_period = obj.Text.IndexOf(".", selStart);
                                
                                // This loop only ends when IndexOf lands on first_period, so it
                                // depends on the text having periods; if first_period is -1 and no
                                // period follows, it ends once IndexOf also returns -1.
                                while (next_period != first_period)
                                {
                                    next_period = obj.Text.IndexOf(".", (last_period + 1));
                                    if (next_period != first_period)
                                    {
                                        last_period = next_period;
                                    }
                                }
                                
                                //this generates a string array using the period as the the split character.
                                //it way easy then to figure out where we are in the masking string.
                                string[] sValues = obj.Text.Split('.');


                                //The area below tests bounds
                                //to match character widths of 3 digit ranges.
                                if (last_period == 0)
                                {
                                    // In the first octet a gap of 3 means three characters are
                                    // already there, for example "192.": the key overwrites the
                                    // next character or jumps over the period.
                                    if ((first_period - last_period) == 3)
                                    {
                                        
                                        if (obj.Text.Substring(selStart, 1) == ".")
                                        {
                                            selStart++;
                                            // After stepping over a period, a "_" placeholder is
                                            // replaced, and a digit that starts the next octet
                                            // blocks the key; at the end of the text there is neither.
                                            if (selStart < obj.TextLength && obj.Text.Substring(selStart, 1) == "_")
                                            {
                                                obj.Text = obj.Text.Remove(selStart, 1);
                                            }
                                            else if (selStart < obj.TextLength && obj.Text.Substring(selStart, 1) != ".")
                                            {
                                                e.SuppressKeyPress = true;
                                            }
                                        }
                                        else if (obj.Text.Substring(selStart, 1) == "_")
                                        {
                                            obj.Text = obj.Text.Remove(selStart, 1);
                                        }
                                        else
                                        {
                                            // A full octet is overwritten character by character,
                                            // so the digit count stays at three.
                                            obj.Text = obj.Text.Remove(selStart, 1);
                                        }

                                    }
                                    else
                                    {
                                        // A short octet only loses a "_" placeholder; digits are
                                        // inserted before existing digits.
                                        if (obj.Text.Substring(selStart, 1) == "_")
                                        {
                                            obj.Text = obj.Text.Remove(selStart, 1);
                                        }
                                    }
                                }
                                else if (first_period == -1)
                                {
                                    // With no period after the caret the caret is in the last
                                    // octet; a full one of three digits is overwritten in place.
                                    if (sValues[sValues.Length - 1].Length == 3)
                                    {
                                        if (obj.Text.Substring(selStart, 1) == "_")
                                        {
                                            obj.Text = obj.Text.Remove(selStart, 1);
                                        }
                                        else
                                        {
                                            obj.Text = obj.Text.Remove(selStart, 1);
                                        }
                                    }
                                    else
                                    {
                                        // Checks the caret again because Remove above may have
                                        // shortened the text.
                                        if (selStart < obj.TextLength)
                                        {
                                            if (obj.Text.Substring(selStart, 1) == "_")
                                            {
                                                obj.Text = obj.Text.Remove(selStart, 1);
                                            }
                                        }
                                    }

                                }
                                else if ((first_period - last_period) == 4)
                                {
                                    // Between two periods a gap of 4 means a full three-digit
                                    // middle octet, handled like the full first octet.
                                    if (obj.Text.Substring(selStart, 1) == ".")
                                    {
                                        selStart++;
                                        if (selStart < obj.TextLength)
                                        {
                                            if (obj.Text.Substring(selStart, 1) == "_")
                                            {
                                                obj.Text = obj.Text.Remove(selStart, 1);
                                            }
                                            else if (obj.Text.Substring(selStart, 1) != ".")
                                            {
                                                e.SuppressKeyPress = true;
                                            }
                                        }
                                    }
                                    else if (obj.Text.Substring(selStart, 1) == "_")
                                    {
                                        obj.Text = obj.Text.Remove(selStart, 1);
                                    }
                                    else
                                    {
                                        obj.Text = obj.Text.Remove(selStart, 1);
                                    }
                                }
                                else
                                {
                                    if (obj.Text.Substring(selStart, 1) == "_")
                                    {
                                        obj.Text = obj.Text.Remove(selStart, 1);
                                    }
                                }

                                #endregion
                            }
                            else
                            {
                                // A period key (OemPeriod, or Decimal on the numpad) only
                                // moves the caret forward; periods are never typed.
                                if (e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal)
                                {
                                    selStart++;
                                    e.SuppressKeyPress = true;
                                }
                                else
                                {
                                    e.SuppressKeyPress = true;
                                }
                            }
                        }
                        else if (e.KeyCode == Keys.Back)
                        {
                            // Back and Delete inside the text go through RemoveSelection so the
                            // periods survive.
                            selStart = RemoveSelection(obj, e, selStart, selectionLength);
                        }
                        else if (e.KeyCode == Keys.Delete)
                        {
                            selStart = RemoveSelection(obj, e, selStart, selectionLength);
                        }
                        #endregion
                    }
                    else
                    {
                        #region EndInterior Code
                        // The end of text code deals with applying digits and handling back or delete
                        // The key codes are similar, but a little different in the way we handle them
                        // Except for edit, they are pointing at the end, do not move cursor
                        if (e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete)
                        {
                            if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                                || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
                            {
                                // First 000 after ., that is, already been all 000
                                // If attempt more, suppress it
                                // At the end of the text only the last octet can grow; a length
                                // beyond 3 past the last period blocks more digits.
                                last_period = obj.Text.LastIndexOf(".");

                                if ((obj.TextLength - last_period) > 3) 
                                    e.SuppressKeyPress = true;
                            }
                            else
                            {
                                // Any other key at the end is blocked once the text already has
                                // four parts, i.e. three periods.
                                string[] parts = obj.Text.Split(new string[] { "." }, 
                                    StringSplitOptions.None);
                                if (parts.Length == 4)
                                {
                                    e.SuppressKeyPress = true;
                                }
                            }
                        }
                        else if (e.KeyCode == Keys.Back)
                        {
                            // Backspace over a whole selection resets to "..."; a period before
                            // the caret is skipped over instead of deleted.
                            if (selectionLength == obj.TextLength)
                            {
                                obj.Text = "...";
                                e.SuppressKeyPress = true;
                            }
                            else if (obj.Text.Substring(selStart - 1, 1) == ".")
                            {
                                selStart--;
                                e.SuppressKeyPress = true;
                            }
                        }
                        else if (e.KeyCode == Keys.Delete)
                        {
                            // Delete at the end mirrors Backspace: a full selection resets, and a
                            // period at the caret is stepped over.
                            if (selectionLength == obj.TextLength)
                            {
                                obj.Text = "...";
                                e.SuppressKeyPress = true;
                            }
                            else if (obj.TextLength > selStart)
                            {
                                if (obj.Text.Substring(selStart, 1) == ".")
                                {
                                    selStart++;
                                    e.SuppressKeyPress = true;
                                }
                            }
                        }
                        #endregion
                    }

                    // Need to set cursor position
                    obj.SelectionStart = selStart;
                    #endregion
                }
                else
                {
                    // Keys not passed by the filter above are refused.
                    e.SuppressKeyPress = true;
                }
            }
            else if (e.KeyCode == Keys.Space)
            {
                // Space never enters the mask.
                e.SuppressKeyPress = true;
            }
        }

        #endregion


        // This method handles removal of selections and maintaining the periods as part of
        // the masking
        public static int RemoveSelection(TextBox obj, KeyEventArgs e, int curStart, int curLength)
        {
            //This statement tests the whole length of the textbox
            //which is equivalent to selecting the whole mask.
            //which would then need to trigger back to "..."
            if (curLength == obj.TextLength)
            {
                // Removing everything must leave the three periods in place, so the text becomes
                // "..." rather than empty.
                obj.Text = "...";
                e.SuppressKeyPress = true;
            }
            //This deals with the case where the selection does NOT
            //contain any periods, so the selection is kept and the
            //delete/backspace key removes it as usual.
            else if (!obj.Text.Substring(curStart, curLength).Contains(".")
                    && curLength > 1)
            {
                // A selection with no periods is left for the default key handling to delete.
                obj.SelectionLength = curLength;
            }
            //This is the case where the selection DOES contain periods,
            //so every character except the periods is removed.
            else if (curLength > 1)
            {
                // Same removal as in IpMask: keep periods, remove everything else, and step j back
                // after each removal.
                for (int j = curStart; j < (curStart + curLength); j++)
                {
                    if (obj.Text.Substring(j, 1) != ".")
                    {
                        obj.Text = obj.Text.Remove(j, 1);
                        --j;
                        --curLength;
                    }
                }
                // The key is suppressed because the characters were already removed here.
                e.SuppressKeyPress = true;
            }
            //This is the case where the cursor is next to a period,
            //so the cursor skips over the period instead of removing it.
            else if (e.KeyCode == Keys.Back && curStart > 0
                        && obj.Text.Substring(curStart - 1, 1) == ".")
            {
                // The caret steps past the period rather than deleting it, and the new position is
                // returned for the caller to apply.
                curStart--;
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Delete && curStart < obj.TextLength
                        && obj.Text.Substring(curStart, 1) == ".")
            {
                curStart++;
                e.SuppressKeyPress = true;
            }


            // The returned position is the caller's new caret; it changes only when a period was
            // skipped.
            return curStart;
        }
    }
    #endregion
}
