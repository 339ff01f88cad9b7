/*
 * Hosts a Canvas in a window and drives it from a row of controls along the bottom. The Add button
 * parses the text box into an integer, draws that number onto a 32x32 bitmap, and passes both to
 * the Canvas. The other buttons and the check box call the Canvas's Remove and ClearAll and set
 * its WordWrap. The label shows CharPowerListStr, read once at construction and again on each
 * OnAdd or OnRemove.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace eAbjed
{
	/// <summary>
	/// A window that hosts a Canvas with controls to add, remove and clear its elements.
	/// </summary>
	public class CanvasForm : Form
	{
		#region Member Fields
		private Canvas canvas = new Canvas();
		private TextBox charPowerBox = new TextBox();
		private Label listLabel = new Label();
		#endregion

		#region Construction
		/// <summary>Builds the form: the Canvas fills it, the controls stand along the bottom.</summary>
		public CanvasForm()
		{
			Text = "Canvas Example";
			ClientSize = new Size(480, 320);

			Button addButton = new Button();
			addButton.Text = "Add";
			addButton.Click += new EventHandler(AddClicked);

			Button removeButton = new Button();
			removeButton.Text = "Remove";
			removeButton.Click += delegate { canvas.Remove(); };

			Button clearButton = new Button();
			clearButton.Text = "Clear";
			clearButton.Click += delegate { canvas.ClearAll(); };

			CheckBox wrapBox = new CheckBox();
			wrapBox.Text = "Word wrap";
			// Checked is set before the handler is attached, so this initial value does not reach
			// the Canvas.
			wrapBox.Checked = true;
			wrapBox.CheckedChanged += delegate { canvas.WordWrap = wrapBox.Checked; };

			listLabel.AutoSize = true;
			// The events fire only on later changes, so the label is filled once here.
			listLabel.Text = canvas.CharPowerListStr;
			canvas.OnAdd += new EventHandler(CanvasChanged);
			canvas.OnRemove += new EventHandler(CanvasChanged);

			FlowLayoutPanel bottom = new FlowLayoutPanel();
			bottom.Dock = DockStyle.Bottom;
			bottom.AutoSize = true;
			bottom.Controls.AddRange(new Control[] { charPowerBox, addButton, removeButton, clearButton, wrapBox, listLabel });

			// The Canvas is added before the bottom panel so that the panel is docked first and
			// the Canvas fills only the space that is left.
			canvas.Dock = DockStyle.Fill;
			Controls.Add(canvas);
			Controls.Add(bottom);
		}
		#endregion

		#region Event Handling
		private void AddClicked(object sender, EventArgs e)
		{
			int charPower;
			// Text that is not an integer, such as "abc" or an empty box, leaves the Canvas
			// unchanged.
			if (!int.TryParse(charPowerBox.Text, out charPower))
				return;

			Bitmap bitmap = new Bitmap(32, 32);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.LightSteelBlue);
				StringFormat centered = new StringFormat();
				centered.Alignment = StringAlignment.Center;
				centered.LineAlignment = StringAlignment.Center;
				// The number is centred in the whole square, using the form's font.
				graphics.DrawString(charPower.ToString(), Font, Brushes.Black, new RectangleF(0, 0, 32, 32), centered);
			}
			canvas.Add(bitmap, charPower);
		}

		private void CanvasChanged(object sender, EventArgs e)
		{
			listLabel.Text = canvas.CharPowerListStr;
		}
		#endregion

		/// <summary>Starts the example window.</summary>
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new CanvasForm());
		}
	}
}
