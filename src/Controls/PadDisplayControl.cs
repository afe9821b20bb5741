using System;
using System.Windows.Forms;

namespace HandNotes.Controls
{
	///<summary>
	///The base class for controls that must be able to access the main PadDisplay control that contains it.
	///</summary>
	public class PadDisplayControl : UserControl
	{
		///<summary>
		///The PadDisplay control that contains this control. When the control is not actually contained by a PadDisplay control, this returns null.
		///</summary>
		public PadDisplay CurrentPadDisplay 
		{
			get
			{
				// Only the direct parent counts, and its type must be exactly PadDisplay; a class
				// derived from PadDisplay yields null.
				if(this.Parent != null && this.Parent.GetType().Equals( typeof(PadDisplay) ) )
					return (PadDisplay)this.Parent; else return null;
			}
		}

		public virtual void Localize()
		{

		}
	}
}
