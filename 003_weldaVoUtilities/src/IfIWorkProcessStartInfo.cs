/*
 * Mirrors the ProcessStartInfo settings used to start a program: file, arguments, verb, window
 * style and shell execution. Verbs can only be read.
 */
using System.Diagnostics;

namespace weldaVo.Utilities
{
	public interface IfIWorkProcessStartInfo
	{
		string Arguments
		{
			get;
			set;
		}

		bool UseShellExecute
		{
			get;
			set;
		}

		string FileName
		{
			get;
			set;
		}

		string Verb
		{
			get;
			set;
		}

		string[] Verbs
		{
			get;
		}

		ProcessStartInfo Object
		{
			get;
		}

		ProcessWindowStyle WindowStyle
		{
			get;
			set;
		}
	}
}
