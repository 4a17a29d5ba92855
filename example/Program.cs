namespace Example
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using FileKancellator;
	using torleVia;

	/// <summary>
	/// Shows one miravelIconLabel for each eMsgType value.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// A label named after the message type, with the matching system icon.
		/// </summary>
		private static miravelIconLabel NewLabel(eMsgType type, Icon icon, int top, int width, int height)
		{
			miravelIconLabel label = new miravelIconLabel();
			label.LabelText = type.ToString();
			label.LabelImage = icon.ToBitmap();
			label.SetBounds(10, top, width, height);
			return label;
		}

		/// <summary>
		/// Runs a form with the three labels.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Form form = new Form();
			form.Text = "miravelIconLabel";
			form.ClientSize = new Size(300, 270);
			form.BackColor = Color.White;

			// Rectangle, gradient, shadow, image on the left.
			miravelIconLabel information = NewLabel(eMsgType.Information, SystemIcons.Information, 10, 280, 44);
			information.RoundCorners = 12;
			information.ShadowThickness = 3;
			information.BackgroundGradientMode = miravelIconLabel.GroupBoxGradientMode.LeftToRight;
			information.GradientColor = Color.SteelBlue;
			information.BackgroundColor = Color.LightCyan;

			// TopRound, solid background, 3D text, image on the right.
			miravelIconLabel warning = NewLabel(eMsgType.Warning, SystemIcons.Warning, 64, 280, 44);
			warning.Shape = miravelIconLabel.ShapeType.TopRound;
			warning.RoundCorners = 16;
			warning.BackgroundGradientMode = miravelIconLabel.GroupBoxGradientMode.None;
			warning.BackgroundColor = Color.Khaki;
			warning.Text3D = true;
			warning.ImageAlign = miravelIconLabel.ImageAlignMode.Right;

			// Circle ring over its shadow.
			miravelIconLabel error = NewLabel(eMsgType.Error, SystemIcons.Error, 118, 280, 140);
			error.Shape = miravelIconLabel.ShapeType.Circle;
			error.RoundCorners = 8;
			error.BackgroundGradientMode = miravelIconLabel.GroupBoxGradientMode.TopToBottom;
			error.GradientColor = Color.Firebrick;
			error.BackgroundColor = Color.MistyRose;
			error.ShadowColor = Color.DarkRed;

			form.Controls.AddRange(new Control[] { information, warning, error });
			Application.Run(form);
		}
	}
}
