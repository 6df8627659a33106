using System;
using BellaZa.Exceptions;

namespace SelvaVio.Exceptions
{
	/// <summary>
	/// Exception for Upgrade file bsuf check sum incorrect
	/// </summary>
	public class SEExceptionUpgradeFileCheckSumIncorrectException : SEException
	{
		public SEExceptionUpgradeFileCheckSumIncorrectException()
		{
		}
	}
}
