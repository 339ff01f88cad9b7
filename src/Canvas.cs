using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace eAbjed
{
    /// <summary>
    /// Creates the drawing area where the contents are loaded and drawn.
    /// </summary> 
    /// <remarks>This class represents the object that base contents to be placed.</remarks>
    public class Canvas : Panel
	{
        #region Memeber Fields   
		/// <summary>
		/// Parallel to charPowerList: index i in both lists belongs to the same element, so every
		/// add or remove must change both lists together.
		/// </summary>
		private ArrayList   elementList = new ArrayList();
		private ArrayList charPowerList = new ArrayList();
		private bool wordwrap = true;
		private const short Offset = 1;
		#endregion

		#region Events Definition
		public event EventHandler OnAdd;
		public event EventHandler OnRemove;
		#endregion

        #region Construction and Destruction
		public Canvas()
		{
			this.BackColor   = Color.White;
			this.BorderStyle = BorderStyle.FixedSingle;
		}

		#endregion

        #region Properties

		/// <summary>Gets the number of elements that are currently present in the base.
		/// </summary>
		public int  ObjectCount
		{ 
			get 
			{ 
				return elementList.Count; 
			}
		}

		/// <summary>Gets the total char power of all elements currently added to the base.
		/// </summary>
		/// <returns>An <cref>Int</cref> that represents the sum of all the char power of the elements present in the base.</returns>
		public int TotalCharPower
		{
			get
			{
				int total = 0;

				// Sums in the default unchecked context, so a very large total wraps around
				// instead of throwing.
				foreach(Int32 charPower in charPowerList)
					total += charPower;
			   
				return total;
			}
		}

		/// <summary>Gets the string that represents comma delimitted char power values.
		/// </summary>
		/// <returns>A <cref>String</cref> that represents the comma delimitted values of char power in the base.
		/// Returns string.Empty if the base has no elements in it.</returns>
		public string CharPowerCommaDelimittedStr
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				for(int i = 0; i < charPowerList.Count; i++)
				{
					Int32 charPower = (Int32) charPowerList[i];

					if(sb.Length != 0)
						sb.Append(",");

					sb.Append(charPower.ToString());				
				}

				if(sb.Length == 0)
					return string.Empty;

				return sb.ToString();
			}
		}

		/// <summary>Gets the string that represents the present char power values in the series.
		/// It displays the values with '+' separated as well as the total at the end
		/// for a better visualization.
		/// </summary>
		/// <returns>A <cref>String</cref> that represents the char power values in the series using '+', '='.</returns>
		/// <example>This method returns a string "100 + 50 + 25 + 13 = 188" if the base contains the elements with
		/// value 100, 50, 25 and 13.</example>
		public string CharPowerListStr
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				Int32 charPower;

				for(int i = 0; i < charPowerList.Count; i++)
				{
					charPower = (Int32) charPowerList[i];

					if(sb.Length != 0)
						sb.Append(" + ");

					sb.Append(charPower.ToString());
				}

				// With no elements this yields " = 0".
				return sb.ToString() + " = " + TotalCharPower.ToString();
			}
		}

        /// <summary>
        /// Gets a string with the total first, followed by the char power values in reverse order
        /// </summary>
	    public string CharPowerListStrReverse
	    {
	        get
	        {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                Int32 charPower;
    
                // Walks from the last added element back to the first. Values 100, 50, 25 give
                // "175 = 25 + 50 + 100".
                for (int i = charPowerList.Count - 1; i >= 0; i--)
                {
                    charPower = (Int32) charPowerList[i];
    
                    if (sb.Length != 0)
                        sb.Append(" + ");
    
                    sb.Append(charPower.ToString());
                }
    
                // With no elements this yields "0 = ".
                return TotalCharPower.ToString() + " = " + sb.ToString();
	        }
	    }

		/// <summary>Gets or sets a value to determine if we need word wrapping.
		/// </summary>
		/// <remarks>If WordWrap is set to false, all elements are drawn on a single line.</remarks>
        public bool WordWrap
		{
			get
			{
				return wordwrap;
			}
			set
			{
				wordwrap = value;
              // Repaint so the layout is redone under the new wrap setting.
              Invalidate();
			}
		}

		#endregion

        #region Events Handling

		/// <summary>Adds the given element to the end of the base and allocates a new arbitrary space to fit it in.
		/// </summary>
		/// <param name="obj">An <code>Image</code> to add to the base.</param>
		/// <param name="charPower">An <cref>Int</cref> value that is used to represent the argument obj.
		/// All the values are added up as the next element is added into the base and can be acquired by calling
		/// another function in this class.</param>
		/// <returns>Nothing.</returns>
		public void Add(Image obj, Int32 charPower)
		{
			// A null image is ignored and OnAdd is not raised.
			if (obj == null) 
				return;
			
			elementList.Add(obj);
		    charPowerList.Add(charPower);

            //
		    // Let's repaint everything
            //
		    Invalidate();
            if (OnAdd != null)		    
		        OnAdd(this, EventArgs.Empty);
		}

		/// <summary>Removes the last element in the canvas.</summary>
		public void Remove()
		{
			// On an empty canvas nothing is removed, but the repaint and OnRemove still happen.
			if (elementList.Count > 0)
			{
				elementList.RemoveAt(elementList.Count - 1);
				charPowerList.RemoveAt(charPowerList.Count - 1);
			}

            //
		    // Let's repaint everything
            //
            Invalidate();
            if (OnRemove != null)
                OnRemove(this, EventArgs.Empty);
		}

		/// <summary>Removes all the elements currently present in the base.</summary>
		/// <remarks>Once the base is cleared it is no more possible to retreive the data that got lost.
		/// So it is strongly recommended to stop if and when this method was executed before saving the current
		/// base contents in the case where we need the saved contents.</remarks>
		public void ClearAll()
		{
			elementList.Clear();
			charPowerList.Clear();

            //
		    // Let's repaint everything
            //
            Invalidate();
            // Clearing is reported through OnRemove, because there is no separate clear event.
            if (OnRemove != null)
                OnRemove(this, EventArgs.Empty);
        }

		/// <summary>This represents the event handling for the paint event.</summary>
		/// <param name="e"> An <code>Object</code> that represents the event arguments with the current 
		/// paint structure.</param>
		/// <returns>Nothing.</returns>
		/// <remarks>This method is where the element that are added to the base are actually drawn onto
		/// the canvas space.</remarks>
		/// <example>Since the painting is done internally by the control itself this method expects only
		/// the PaintEventsArgs parameter and publishes the drawing method free for the user.</example>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Layout starts at the top right. Each slot is 32 px plus a 1 px gap, and elements
			// move leftward.
			Point slotPosition = new Point(Width - 32, Offset);
			Int32 lastElementX = 0; // last Canvas element X position

			for(int i = 0; i < elementList.Count; i++)
			{
				//
				// Get the stored image and calculate the free space for the control
				//
				Image img		= (Image)elementList[i];
				// The slot size is fixed. The image is drawn from a Point, not into this size, so
				// images larger than 32 px are not scaled down to fit.
				SizeF freeSpace = new SizeF(32, 32);

				// Without wrapping, X keeps falling below zero and later elements are drawn past
				// the left edge.
				if (WordWrap)
				{
					//
					// Checks if the next allocated image element will exceed any space left. Create a new
					// line if needed.
					//
					lastElementX = (Int32)(slotPosition.X - freeSpace.Width - Offset);
					// A new line starts when the slot after this one would begin at or left of x =
					// 0. With Width 100, elements go to x 68 and 35. The third would sit at 2, but
					// 2 - 33 is negative, so it moves to x 68, y 34 (1 + 32 + 1).
					if (lastElementX <= 0)
						slotPosition = new Point(Width - 32, slotPosition.Y + (Int32)(freeSpace.Height) + Offset);
				}

				//
				// Once the allocation is calculated, draw the image
				//
              e.Graphics.DrawImage(img, slotPosition);

				//
				// Calculate the next empty and free space
				//
				lastElementX = (Int32)(slotPosition.X - freeSpace.Width - Offset) ; 
              slotPosition = new Point(lastElementX, slotPosition.Y);
			}

            base.OnPaint(e);
		}
        #endregion

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // Canvas
            // 
            ResumeLayout(false);
        }
	}
}
