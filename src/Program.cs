/*
 * Entry point: enables visual styles, then runs the designer form, built with null, until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace PictureItPostageDesigner
{
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new PictureItPostageDesignerForm(null));
		}
	}
}
