namespace torleVia
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Label.
	/// </summary>
	public class miravelIconLabel : System.Windows.Forms.UserControl
	{
		
		#region private properties

		private System.ComponentModel.Container components = null;

		#endregion

		#region public enums

		/// <summary>
		/// Tipo di Gradiente da assegnare al Background.
		/// </summary>
		public enum GroupBoxGradientMode
		{
			/// <summary>
			/// Nessun gradiente.
			/// </summary>
			None = 4,
			/// <summary>
			/// Colore sfumato da sx a dx.
			/// </summary>
			LeftToRight = 0,
			/// <summary>
			/// Colore sfumato dall'alto.
			/// </summary>
			TopToBottom = 1,
			/// <summary>
			/// Colore sfumato da dx a sx.
			/// </summary>
			RightToLeft = 2,
			/// <summary>
			/// Colore sfumato dal basso.
			/// </summary>
			BottomToTop = 3
		}

		/// <summary>
		/// Allineamento del Testo.
		/// </summary>
		public enum TextDirectionMode
		{
			/// <summary>
			/// Testo Orizzontale.
			/// </summary>
			Horizontal = 0,
			/// <summary>
			/// Testo Verticale.
			/// </summary>
			Vertical = 1
		}

		/// <summary>
		/// Posizione immagine.
		/// </summary>
		public enum ImageAlignMode
		{
			/// <summary>
			/// A sx.
			/// </summary>
			Left = 0,
			/// <summary>
			/// A dx.
			/// </summary>
			Right = 1
		}

		/// <summary>
		/// Shape.
		/// </summary>
		public enum ShapeType
		{
			/// <summary>
			/// Rettangolo.
			/// </summary>
			Rectagle = 0,
			/// <summary>
			/// Rettangolo con angolo superiore rotondo.
			/// </summary>
			TopRound = 1,
			/// <summary>
			/// Cerchio
			/// </summary>
			Circle = 2
		}

		#endregion

		#region private consts

		/// <summary>
		/// Four 90° arcs starting at -180, -90, 0 and 90 trace the corners clockwise from the
		/// top-left.
		/// </summary>
		private const int SweepAngle = 90;

		#endregion

		#region private properties

		private int m_ShadowThickness = 0;
		private string m_LabelText = "miravelIconLabel_Text";
		private System.Drawing.Color m_BackgroundColor = System.Drawing.Color.White;
		private int m_RoundCorners = 1;
		private System.Drawing.Color m_ShadowColor = System.Drawing.Color.DarkGray;
		private System.Drawing.Color m_TextShadowColor = System.Drawing.Color.White;
		private System.Drawing.Color m_GradientColor = System.Drawing.Color.SteelBlue;
		private bool m_Text3D = false;
		private GroupBoxGradientMode m_BackgroundGradientMode = GroupBoxGradientMode.BottomToTop;
		private StringAlignment m_TextAlign = StringAlignment.Center;
		private ImageAlignMode m_ImageAlign = ImageAlignMode.Left;
		private TextDirectionMode m_TextDirection = TextDirectionMode.Horizontal;
		private ShapeType m_Shape = ShapeType.Rectagle;
		private Image m_Image = null;
		/// <summary>
		/// Indexed by the numeric value of GroupBoxGradientMode, so LeftToRight=0 gives 0°,
		/// TopToBottom=1 gives 90°, RightToLeft=2 gives 180° and BottomToTop=3 gives 270°. None is
		/// 4 and has no entry here, so it must always be handled before the lookup.
		/// </summary>
		private float[] gradientAngles = new float[]{0f,90f, 180f, 270f};

		#endregion

		#region public properties

		/// <summary>
		/// Testo Label.
		/// </summary>
		[Category("Appearance"),
		Description("Testo Label.")]
		public string LabelText
		{
			get
			{
				return this.m_LabelText; 
			}
			set
			{
				this.m_LabelText = value;
				// Refresh repaints immediately instead of waiting for the next paint message.
				this.Refresh();
			}
		}
		
		/// <summary>
		/// BackgroundColor.
		/// </summary>
		[Category("Appearance"),
		Description("BackgroundColor.")]
		public System.Drawing.Color BackgroundColor
		{
			get
			{
				return m_BackgroundColor;
			}
			set
			{
				this.m_BackgroundColor = value;
				this.Refresh();
			}
		}
		
		/// <summary>
		/// This feature will round the corners of the control.
		/// </summary>
		[Category("Appearance"),
		Description("This feature will round the corners of the control.")]
		public int RoundCorners
		{
			get
			{
				return this.m_RoundCorners;
			}
			set
			{
				// Kept between 1 and 25 so corner arcs always have a positive size. Values outside
				// the range are clamped, not rejected.
				if (value > 25)
				{
					this.m_RoundCorners = 25;
				}
				else if (value < 1)
				{
					this.m_RoundCorners = 1;
				}
				else
				{
					this.m_RoundCorners = value;
				}
				this.Refresh();
			}
		}

		/// <summary>
		/// This feature will change the control's shadow color.
		/// </summary>
		[Category("Appearance"),
		Description("This feature will change the control's shadow color.")]
		public System.Drawing.Color ShadowColor
		{
			get
			{
				return this.m_ShadowColor;
			}
			set
			{
				this.m_ShadowColor = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// This feature will change the control's text shadow color.
		/// </summary>
		[Category("Appearance"),
		Description("This feature will change the control's text shadow color.")]
		public System.Drawing.Color TextShadowColor
		{
			get
			{
				return this.m_TextShadowColor;
			}
			set
			{
				this.m_TextShadowColor = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// This feature will change the control's gradient color.
		/// </summary>
		[Category("Appearance"),
		Description("This feature will change the control's shadow color.")]
		public System.Drawing.Color GradientColor
		{
			get
			{
				return this.m_GradientColor;
			}
			set
			{
				this.m_GradientColor = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Text3D.
		/// </summary>
		[Category("Appearance"),
		Description("Text3D.")]
		public bool Text3D
		{
			get
			{
				return this.m_Text3D;
			}
			set
			{
				this.m_Text3D = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// This feature will change the size of the shadow border.
		/// </summary>
		[Category("Appearance"),
		Description("This feature will change the size of the shadow border.")]
		public int ShadowThickness
		{
			get
			{
				return this.m_ShadowThickness;
			}
			set
			{
				// Kept between 0 and 10. A value of 0 skips the shadow pass for every shape except
				// Circle.
				if (value > 10)
				{
					this.m_ShadowThickness = 10;
				}
				else if (value < 0)
				{
					this.m_ShadowThickness = 0;
				}
				else
				{
					this.m_ShadowThickness = value;
				}
				this.Refresh();
			}
		}

		/// <summary>
		/// This feature turns on background gradient painting.
		/// </summary>
		[Category("Appearance"),
		Description("This feature turns on background gradient painting.")]
		public GroupBoxGradientMode BackgroundGradientMode
		{
			get
			{
				return this.m_BackgroundGradientMode;
			}
			set
			{
				this.m_BackgroundGradientMode = value;
				this.Refresh();
			}
		}

		[Category("Appearance"),
		Description("")]
		public ShapeType Shape
		{
			get
			{
				return m_Shape;
			}
			set
			{
				m_Shape = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Text Align.
		/// </summary>
		[Category("Appearance"),
		Description("Text Align.")]
		public System.Drawing.StringAlignment TextAlign
		{
			get
			{
				return m_TextAlign;
			}
			set
			{
				m_TextAlign = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Image Align.
		/// </summary>
		[Category("Appearance"),
		Description("Image Align.")]
		public ImageAlignMode ImageAlign
		{
			get
			{
				return m_ImageAlign;
			}
			set
			{
				m_ImageAlign = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// TextDirectionMode.
		/// </summary>
		[Category("Appearance"),
		Description("TextDirectionMode.")]
		public TextDirectionMode TextDirection
		{
			get
			{
				return m_TextDirection;
			}
			set
			{
				m_TextDirection = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Immagine
		/// </summary>
		[Category("Appearance"),
		Description("Immagine")]
		public Image LabelImage
		{
			get
			{
				return m_Image;
			}
			set
			{
				m_Image = value;
				this.Refresh();
			}
		}
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public miravelIconLabel()
		{
			// The height is set before InitializeComponent, so this is the default size a new
			// instance starts with.
			this.Height = 34;
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SetStyle(
				System.Windows.Forms.ControlStyles.DoubleBuffer | 
				System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | 
				System.Windows.Forms.ControlStyles.UserPaint | 
				System.Windows.Forms.ControlStyles.SupportsTransparentBackColor,true);
			this.TabStop = false;
			this.Name = "miravelIconLabel";
			this.Load += new System.EventHandler(this.miravelIconLabel_Load);
			this.Resize += new System.EventHandler(this.Label_Resize);
			this.BackColor = System.Drawing.Color.Transparent;
		}

		#endregion

		/// <summary>
		/// Paint.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			this.PaintLabel(e.Graphics);
		}

		private void miravelIconLabel_Load(object sender, System.EventArgs e)
		{
		}

		private void Label_Resize(object sender, System.EventArgs e)
		{
			// Every size-derived value in PaintLabel depends on Width and Height, so the control
			// must repaint after each resize.
			this.Refresh();
		}

		private void PaintLabel(Graphics g)
		{
			//
			// Creo le variabili da utilizzare nel
			// resto del codice.
			//
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality ;
			// ClearType grid fitting applies to both the shadow text and the main text.
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			System.Drawing.SolidBrush vForecolorBrush = new System.Drawing.SolidBrush(this.ForeColor);
			Brush vBackgroundBrush = new SolidBrush(this.BackgroundColor);

			int vRightArcX;
			int vBottomArcY;
			int vShapeHeight;
			int vShapeWidth;

			// This is the x of the right-hand corner arcs, so they end where the shape ends. For
			// example, Width 100, RoundCorners 10 and ShadowThickness 3 give 100-10-4 = 86, so the
			// arc spans 86..96, and 96 is vShapeWidth.
			vRightArcX = this.Width-this.RoundCorners-(this.ShadowThickness +1);
			vBottomArcY = this.Height-this.RoundCorners-(this.ShadowThickness +1);
			vShapeHeight = this.Height - (this.ShadowThickness + 1);
			vShapeWidth = this.Width - (this.ShadowThickness + 1);

			//
			// Disegno l inner shadow (se c'è)
			//
			if (this.ShadowThickness > 0 || m_Shape == ShapeType.Circle)
			{
				// Prendo le variabili che mi servono per il disegno
				// grafico e creo un oggetto GraphicsPath.
				SolidBrush ShadowBrush = new SolidBrush(this.ShadowColor);
				// The shadow uses the same outline shifted by ShadowThickness and is filled before
				// the shape, so the shape covers it except along the right and bottom. For a
				// circle with thickness 0, it lies exactly under the shape.
				System.Drawing.Drawing2D.GraphicsPath ShadowPath = new System.Drawing.Drawing2D.GraphicsPath();
				if (m_Shape == ShapeType.Rectagle)
				{
					ShadowPath.AddArc(this.ShadowThickness, this.ShadowThickness, this.RoundCorners, this.RoundCorners, -180, SweepAngle);
					ShadowPath.AddArc(vRightArcX + this.ShadowThickness, this.ShadowThickness, this.RoundCorners, this.RoundCorners, -90, SweepAngle);
					ShadowPath.AddArc(vRightArcX + this.ShadowThickness, vBottomArcY + this.ShadowThickness, this.RoundCorners, this.RoundCorners, 0, SweepAngle);
					ShadowPath.AddArc(this.ShadowThickness, vBottomArcY + this.ShadowThickness, this.RoundCorners, this.RoundCorners, 90, SweepAngle);
				}
				else if (m_Shape == ShapeType.TopRound)
				{
					ShadowPath.AddArc(this.ShadowThickness, this.ShadowThickness, this.RoundCorners, this.RoundCorners, -180, SweepAngle);
					ShadowPath.AddArc(vRightArcX+this.ShadowThickness, this.ShadowThickness, this.RoundCorners, this.RoundCorners, -90, SweepAngle);
					// The shadow's flat bottom runs to the full control width, while the shape's
					// bottom stops at vShapeWidth. The fill closes the path back to the first arc.
					ShadowPath.AddLine(this.Width,this.Height-1, this.ShadowThickness, this.Height-1);
				}
				else if (m_Shape == ShapeType.Circle)
				{
					ShadowPath.AddEllipse(this.ShadowThickness, this.ShadowThickness,vShapeWidth,vShapeHeight);
				}
				g.FillPath(ShadowBrush, ShadowPath);
				ShadowPath.Dispose();
				ShadowBrush.Dispose();
			}

			System.Drawing.Drawing2D.GraphicsPath Mypath = new System.Drawing.Drawing2D.GraphicsPath();
			if (m_Shape == ShapeType.Rectagle)
			{
				Mypath.AddArc(0, 0, this.RoundCorners, this.RoundCorners, -180, SweepAngle);
				Mypath.AddArc(vRightArcX , 0, this.RoundCorners, this.RoundCorners, -90, SweepAngle);
				Mypath.AddArc(vRightArcX , vBottomArcY , this.RoundCorners, this.RoundCorners, 0, SweepAngle);
				Mypath.AddArc(0, vBottomArcY , this.RoundCorners, this.RoundCorners, 90, SweepAngle);
			}
			else if (m_Shape == ShapeType.TopRound)
			{
				Mypath.AddArc(0, 0, this.RoundCorners, this.RoundCorners, -180, SweepAngle);
				Mypath.AddArc(vRightArcX , 0, this.RoundCorners, this.RoundCorners, -90, SweepAngle);
				Mypath.AddLine(vShapeWidth,this.Height-1, 0, this.Height-1);
			}
			else if (m_Shape == ShapeType.Circle)
			{
				Mypath.AddEllipse(0,0,vShapeWidth,vShapeHeight);
				if (this.RoundCorners > 1)
				{
					// With the path's default Alternate fill mode, three nested ellipses fill the
					// outer band and the centre and leave the band between the second and third
					// ellipse empty. The result is a ring RoundCorners pixels wide.
					Mypath.AddEllipse(this.RoundCorners,this.RoundCorners,vShapeWidth-(this.RoundCorners*2),vShapeHeight-(this.RoundCorners*2));
					Mypath.AddEllipse(this.RoundCorners*2,this.RoundCorners*2,vShapeWidth-(this.RoundCorners*4),vShapeHeight-(this.RoundCorners*4));
				}
			}

			if (this.BackgroundGradientMode == GroupBoxGradientMode.None)
			{
				//
				// Disegno il background se non è settato 
				// il gradiente
				//
				g.FillPath(vBackgroundBrush,Mypath);
			}
			else
			{
				//
				// Disegno il gradiente
				//
				int vGradientHeight = 0;
				if (m_Shape == ShapeType.Rectagle)
				{
					// TopRound and Circle use the full control height because the TopRound bottom
					// edge is drawn at Height-1.
					vGradientHeight = vShapeHeight + 2;
				}
				else
				{
					vGradientHeight = this.Height;
				}
				// The brush rectangle is one pixel larger than the shape on each side, so the path
				// edges stay inside it and don't pick up the tiled start colour.
				System.Drawing.Drawing2D.LinearGradientBrush vGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush
					(new Rectangle(-1, -1, vShapeWidth + 2, vGradientHeight),
					this.GradientColor,this.BackgroundColor,this.gradientAngles[(int)this.BackgroundGradientMode]); 
				g.FillPath(vGradientBrush,Mypath);
				vGradientBrush.Dispose();
			}

			//
			// Disegno le scritte
			//
			StringFormat vStringF = new StringFormat();
			vStringF.Alignment = this.m_TextAlign;
			vStringF.LineAlignment = StringAlignment.Center;

			int vXRec = 0;
			int vYRec = 0;
			if (this.m_TextDirection == TextDirectionMode.Horizontal)
			{
				// Integer division, so RoundCorners 25 gives a 12 pixel inset. The inset goes
				// along the text direction, which is x for horizontal text and y for vertical
				// text.
				vXRec = this.RoundCorners / 2;
				vYRec = 0;
			}
			else
			{
				vXRec = 0;
				vYRec = this.RoundCorners / 2;
				vStringF.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
			}

			int vRecHeight = 0;
			// TopRound has no bottom rounding, so the text box spans the whole height rather than
			// being inset by the corner margin.
			if (m_Shape == ShapeType.TopRound)
			{
				vRecHeight = this.Height;
			}
			else
			{
				vRecHeight = vShapeHeight - (vYRec *2);
			}

			int vLeftImageDelta = 0;
			int vRightImageDelta = 0;
			if (this.m_Image != null)
			{
				if (this.ImageAlign == ImageAlignMode.Left)
				{
					// The image width plus 10 pixels is reserved on the image side so the text
					// does not overlap it. The left image itself is drawn 6 pixels past vXRec.
					vLeftImageDelta = this.m_Image.Width + 10;
				}
				else
				{
					vRightImageDelta = this.m_Image.Width + 10;
				}
			}

			// The 3 and 1 pixel offsets keep the text off the outline. The width shrinks by the
			// inset on both sides and by the image space on either side.
			System.Drawing.Rectangle textRec = 
				new Rectangle(3+vXRec+vLeftImageDelta, 1+vYRec, vShapeWidth-(vXRec*2)-vLeftImageDelta-(vRightImageDelta),vRecHeight);

			//Disegno il Testo ombreggiato
			if (this.m_Text3D)
			{
				System.Drawing.SolidBrush vTextShadowFore = new System.Drawing.SolidBrush(this.TextShadowColor);
				g.DrawString(LabelText,this.Font,vTextShadowFore,textRec,vStringF);
				vTextShadowFore.Dispose();
			}
			// The shift is applied even without Text3D, so turning Text3D on only adds the shadow
			// copy and leaves the main text where it was. The main text then sits one pixel up and
			// left of its shadow.
			textRec.Offset(-1,-1);
			//Disegno il Testo
			g.DrawString(LabelText,this.Font,vForecolorBrush,textRec,vStringF);

			//Disegno l'immagine
			if (this.m_Image != null)
			{
				// This halves the leftover height to centre the image vertically. An image taller
				// than the shape gives a negative y and is clipped at the top.
				int vImageY = (vShapeHeight - this.m_Image.Height )>>1;
				switch (this.ImageAlign)
				{
					case ImageAlignMode.Left:
					{
						g.DrawImage(this.m_Image, vXRec + 6, vImageY);
						break;
					}
					case ImageAlignMode.Right:
					{
						g.DrawImage(this.m_Image, vShapeWidth - vXRec - 6 - this.m_Image.Width, vImageY);
						break;
					}
				}
			}

			//Dispose Grapich Variables
			if (Mypath != null)
			{
				// The path, brushes and string format are created on every paint and released
				// here before returning.
				Mypath.Dispose();
			}
			vStringF.Dispose();
			if (vBackgroundBrush != null)
			{
				vBackgroundBrush.Dispose();
			}
			if (vForecolorBrush != null)
			{
				vForecolorBrush.Dispose();
			}
		}
	}
}
