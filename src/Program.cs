/*
 * Runs MainWindow on an STA thread, as Windows Forms needs, until it closes.
 */
using System;
using System.Windows.Forms;

namespace NorveMex
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.Run(new MainWindow());
		}
	}
}
