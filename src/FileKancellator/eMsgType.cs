namespace FileKancellator
{
	using System;

	/// <summary>
	/// Enum for message types.
	/// </summary>
	public enum eMsgType
	{
		/// <summary>
		/// Messaggio di Informazione.
		/// </summary>
		Information,
		/// <summary>
		/// Messaggio di Warning.
		/// </summary>
		Warning,
		/// <summary>
		/// Messaggio di Errore.
		/// </summary>
		Error
	}
}
