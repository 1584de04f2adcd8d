using System;
using System.IO;
using System.Xml.Serialization;

namespace Pab02UsbConnectionPlugin.Controller
{
    internal class ClGeral
    {
        /// <summary>
        /// Salva em arquivo xml o objeto passado
        /// </summary>
        /// <param name="objeto">Objeto que deve ser gravado, deve estar no formato marcado "[Serializable]"</param>
        /// <param name="filename">Caminho para o qual o objeto deve ser serializado</param>
        /// <param name="type">Tipo do objeto que deve ser serializado, pode ser obtido pelo this.type()</param>
        /// <param name="append">Indica se deve acrescentar ao arquivo passado em vez de sobrescrevê-lo</param>
        internal static void Serializar(Object objeto, string filename, Type type, bool append = false)
        {
            // Writes a hidden "~" copy beside the target first, then the target itself, then
            // deletes the copy. If the target write fails, the copy is left holding the same
            // content until cleanup.
            string tempfilename = String.Empty;
            try
            {
                FileInfo fio = new FileInfo(filename);

                tempfilename = "~" + fio.Name;
                tempfilename = fio.DirectoryName + "\\" + tempfilename;

                XmlSerializer serializer = new XmlSerializer(type);

                using (TextWriter writer = new StreamWriter(tempfilename))
                {
                    // The attribute is set while the writer is still open, so the temp file is
                    // hidden for the whole write.
                    File.SetAttributes(tempfilename, FileAttributes.Hidden);

                    serializer.Serialize(writer, objeto);

                    writer.Close();
                }

                // With append true, a second XML document is added after any existing content
                // rather than replacing it.
                using (TextWriter writer2 = new StreamWriter(filename, append))
                {
                    serializer.Serialize(writer2, objeto);
                    writer2.Close();
                }

                File.Delete(tempfilename);

                fio = null;
            }
            catch (Exception ex)
            {
                try
                {
                    // Cleanup failures are ignored, so the original exception is the one that
                    // reaches the caller.
                    File.Delete(tempfilename);
                }
                catch {}
                finally{
                    throw ex;
                }               
            }
        }

        /// <summary>
        /// Deserealiza o arquivo xml passado e retorna o objeto
        /// </summary>
        /// <param name="filename">Caminho do arquivo xml</param>
        /// <param name="type">Tipo do objeto no arquivo, pode ser obtido pelo this.type()</param>
        /// <returns>Objeto deserealizado</returns>
        internal static Object Deserealizar(string filename, Type type)
        {
            try
            {
                Object objeto = null;

                // A missing file returns null instead of throwing. Callers must handle that.
                if (File.Exists(filename))
                {
                    XmlSerializer serializador = new XmlSerializer(type);
                    using (TextReader reader = new StreamReader(filename))
                    {
                        objeto = serializador.Deserialize(reader);
                        reader.Close();
                    }
                }
                return objeto;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Assegura a existencia de um diretorio
        /// </summary>
        /// <param name="diretorio">Caminho do diretorio desejado</param>
        public static void Diretorios(string diretorio)
        {
            try
            {
                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(diretorio))
                    Directory.CreateDirectory(diretorio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
