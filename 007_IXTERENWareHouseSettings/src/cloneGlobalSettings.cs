/*
 * Settings object whose manufacture-settings file name comes from the integer, so 5 gives "5.xml".
 * If connectionInfo.txt exists in the working directory, con_Str is set from its first line.
 */
using System;

namespace IXTEREN.WareHouse.Settings
{
    public class cloneGlobalSettings : globalSettingsAbstract
    {
        public cloneGlobalSettings(int fileName)
        {
            fileMaunufactureSettings = Convert.ToString(fileName) + ".xml";
            string pathToConnInfo = "connectionInfo.txt";
            //если файл connectionInfo существует
            if (System.IO.File.Exists(pathToConnInfo))
            {
                //тогда читаем строку подключения из этого файла
                using (System.IO.StreamReader fileConnInfo = System.IO.File.OpenText(pathToConnInfo))
                {
                    con_Str = fileConnInfo.ReadLine();
                }
            }
        }
    }
}
