using System;
using System.IO;
namespace SelvaVio.UpgradeScript
{
	/// <summary>
	/// Data persistence handler for the firmware upgrade scripts (DAT Files)
	/// </summary>
	public class DATDataHandler
	{
		/// <summary>
		/// Loads a binary file with a specifc format : content(n bytes) - checksum(4 bytes) - eof
		/// </summary>
		/// <param name="fileName">Path to file containing the data</param>
		/// <returns>A new instance of type DATFile or null if any error or corruption occurred</returns>
		public static DATFile LoadBinaryFile( string fileName )
		{
			DATFile datFile			= null;
			FileStream fileStream	= null;
			BinaryReader reader		= null;

			try
			{
				fileStream	= File.Open( fileName, FileMode.Open, FileAccess.Read );
				reader		= new BinaryReader( fileStream );

				int nrBytes = (int)fileStream.Length - 4;

				if( nrBytes < 0 )
				{
					throw new Exception( "Upgrade file size is too small" );
				}
	
				datFile				= new DATFile();
				datFile.Type		= UpgradeScript.DATFile.DATType.Binary;
				datFile.ProgramData	= reader.ReadBytes( nrBytes );
				
				uint checkSum 		= reader.ReadUInt32();
				uint computedCkecksum = 0;

				for( int i = 0; i < nrBytes; i += 2 )
				{
					computedCkecksum += ( datFile.ProgramData[ i ] | ( (uint)datFile.ProgramData[ i + 1 ] << 8 ) );
				}

				if( checkSum != computedCkecksum )
				{
					throw new Exception( "Upgrade file checksum is incorrect" );
				}

				datFile.CheckSum	= computedCkecksum;
			}
			catch( Exception )
			{
				datFile = null;
			}
			finally
			{
				try
				{
					reader.Close();
					fileStream.Close();
					fileStream.Dispose();
				}
				catch( Exception ) {}

				reader		= null;
				fileStream	= null;
			}

			return datFile;
		}

		/// <summary>
		/// Load data for an upgrade script in textual format
		/// </summary>
		/// <param name="fileName">Path to file containing the data</param>
		/// <returns>A new instance of type DATFile or null if any error or corruption occured</returns>
		public static DATFile LoadTextualFile( string fileName )
		{
			DATFile datFile			= null;
			StreamReader fileStream	= null;

			try
			{
				// Chek number of lines
				int nrLines		= 0;
				string strLine	= "";

				fileStream = new StreamReader( fileName );
				while( ( strLine = fileStream.ReadLine() ) != null )
				{
					Convert.ToByte( strLine, 16 );
					nrLines++;
				}

				//	Go to the beginning of the file
				fileStream.Close();
				fileStream = new StreamReader( fileName );
				
				datFile				= new DATFile();
				datFile.Type		= DATFile.DATType.Textual;
				datFile.ProgramData	= new byte[nrLines];
				
				nrLines = 0;
				while( ( strLine = fileStream.ReadLine() ) != null )
				{
					datFile.ProgramData[nrLines++] = Convert.ToByte( strLine, 16 );
				}

				datFile.CheckSum = 0;
			}
			catch( Exception )
			{
				datFile = null;
			}
			finally
			{
				try
				{
					fileStream.Close();
					fileStream.Dispose();
				}
				catch( Exception ) {}

				fileStream = null;
			}
			
			return datFile;
		}
	}
}
