using System;
using System.Collections;

namespace Draterio.Windows.Forms.v1.EntryLib.RichLabel
{
  /// <summary>
  /// Elementlist including some extra line info
  /// </summary>
	internal class ElementLine : IDisposable
	{
		private int PLineWidth = 0; //width of elements in this line

		private int PLineHeight = 0; //height of elements in this line

		private int PLineTop = 0; //top pos of this line

		private ArrayList PElements = new ArrayList();

		public ElementLine()
		{
		}

		public int LineWidth
		{
			set
			{
				this.PLineWidth = value;
			}
			get
			{
				return PLineWidth;
			}
		}
		
		public int LineHeight
		{
			set
			{
				this.PLineHeight = value;
			}
			get
			{
				return PLineHeight;
			}
		}

		public int LineTop
		{
			set
			{
				this.PLineTop = value;
			}
			get
			{
				return PLineTop;
			}
		}

		public ArrayList Elements
		{
			set
			{
				this.PElements = value;
			}
			get
			{
				return PElements;
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Runs only for lines never disposed, since Dispose suppresses finalization.
		/// </summary>
		~ElementLine()
		{
	    this.Dispose();
	  }

		public void Dispose()
		{
	    GC.SuppressFinalize(this);

			// The Elements setter accepts null, so check first; Clear only empties the list and
			// does not dispose the elements.
			if (PElements != null)
			{
				PElements.Clear();
			}
	  }

		#endregion

	}
}
