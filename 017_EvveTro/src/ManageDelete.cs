using System.IO;

/// <summary>
/// Summary description for ManageDelete.
/// </summary>
public class ManageDelete
{
	public ManageDelete()
	{
		
	}

	/// <summary>
	/// Returns true whenever the path no longer exists afterwards, even if a delete threw, so a
	/// folder already missing counts as success.
	/// </summary>
	public bool DeleteDirectory(string path, bool ricorsiva) 
	{
		// delete directory
		if (ricorsiva)
		{
			//recursive delete ok
			try 
			{
				Directory.Delete(path,ricorsiva);
				return true;
			}
			catch 
			{
				//if exception verify emptiness
				//if empty, continue

				if (!Directory.Exists(path))
				{
					return true;
				}

				// Fallback after a failed recursive delete: empty the folder piece by piece, then
				// remove the now-empty folder.
				if (clearAll(path))
				{
					try 
					{
						System.IO.Directory.Delete(path);
						return true;
					}
					catch 
					{
						//if exception verify emptiness
						//if empty, continue
						if (!Directory.Exists(path))
						{
							return true;
						}
						return false;
					}
				}
				else
				{
					return false;
				}
			}
		}
		else//not recursive delete
		{
			try 
			{
				System.IO.Directory.Delete(path);
				return true;
			}
			catch 
			{
				//if exception verify emptiness
				//if empty, continue
				if (!Directory.Exists(path))
				{
					return true;
				}
				return false;
			}
		}
	}

	/// <summary>
	/// Empties path but keeps the folder itself. Subfolders are tried directly and then
	/// recursively. boEsito is overwritten by each recursive result, so an earlier failure can be
	/// masked by a later success. Files are skipped once a subfolder is left behind.
	/// </summary>
	private bool clearAll(string path)
	{
		//delete directories and files for single directory

		bool boEsito = true;

		try
		{
           DirectoryInfo dirInfo = new DirectoryInfo(path);

           //sottocartelle
           DirectoryInfo[] infoSottocartelle = dirInfo.GetDirectories();
           for (int i=0;i<infoSottocartelle.Length;i++)
           {
              try
              {
				  infoSottocartelle[i].Delete();
              }
              catch
              {
				  //altrimenti cancella ricorsivamente
				  boEsito = clearAll(infoSottocartelle[i].FullName);
				  try 
				  {
					   infoSottocartelle[i].Delete();
				  }
				  catch
				  {
					  //altrimenti verifica lo svuotamento
					  if (infoSottocartelle[i].Exists)
					  {
						  boEsito = false;
					  }
				  }
              }
           }

           //files contenuti nella radice e non eliminati
		   if (boEsito)
		   {

			   FileInfo[] infoFiles = dirInfo.GetFiles();
			   for (int i=0;i<infoFiles.Length;i++)
			   {
				   try
				   {
					   infoFiles[i].Delete();
				   }
				   catch
				   {
					   //verifica lo svuotamento
					   if (infoFiles[i].Exists)
					   {
						   boEsito = false;
					   }
				   }
			   }
		   }
		}
		catch
		{
			boEsito = false;
		}

		return boEsito;
	}
	
	/// <summary>
	/// True if the file is gone afterwards. File.Delete does not throw for a path that is already
	/// missing.
	/// </summary>
	public bool DeleteFile(string path) 
	{
		// delete file
		try 
		{
			System.IO.File.Delete(path);
			return true;
		}
		catch 
		{
			//if exception verify emptiness
			//if empty, continue
			if (!System.IO.File.Exists(path))
			{
				return true;
			}
			return false;
		}
	}
}
