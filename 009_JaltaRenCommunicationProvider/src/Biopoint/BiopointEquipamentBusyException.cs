/*
 * Exception whose Message returns the text given to its constructor, which is kept in its own
 * field and not passed to the base.
 */
using System;

namespace JaltaRen.Communication.Provider.Biopoint
{
	internal class BiopointEquipamentBusyException : Exception
	{
		private readonly string _message;

		#region CONSTRUTORES

		public BiopointEquipamentBusyException(string message)
		{
			_message = message;
		}

		#endregion

		#region PROPRIEDADES

		public override string Message
		{
			get { return _message; }
		}

		#endregion
	}
}
