/*
 * Holds the plugin's user settings (filter, capture, receive-as-bytes flag and send mode) in one
 * shared static instance. The settings are stored as XML in an Interface HID folder under the
 * user's Templates directory. Inicializar must run first: it creates that folder, creates the
 * shared instance if absent and loads it through Abrir. Abrir and Salvar go through ClGeral's XML
 * serializer. Loaded values are copied into the existing object, so references held to
 * Configuracao stay valid.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Xml.Serialization;

namespace Pab02UsbConnectionPlugin.Controller
{
    [Serializable]
    internal class ClConfiguracao
    {
        #region Constatantes
        const string ExtFiltro = ".fhid";
        #endregion

        #region Construtores
        /// <summary>
        /// Defaults used on the first run, because Abrir saves these values when no config file
        /// exists yet.
        /// </summary>
        public ClConfiguracao()
        {
            Filtrar = false;
            Capturar = true;
            ReceberEmBytes = false;
            ModoEnvio = e_SendMode.Texto;
        }
        #endregion

        #region Diretorios
        /// <summary>
        /// Retorna a pasta de modelos do sistema \Interface HID
        /// </summary>
        [XmlIgnore]
        public static string PathTemp
        {
            // Resolves to the user's Templates folder plus an Interface HID subfolder, ending in a
            // backslash so file names can be appended directly.
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Templates) + @"\Interface HID\"; }
        }

        /// <summary>
        /// Retorna o nome do arquivo do filtro
        /// </summary>
        [XmlIgnore]
        public static string Filename
        {
            get { return "Filtro" + ExtFiltro; }
        }

        [XmlIgnore]
        public static string FileFullName
        {
            get { return PathTemp + Filename; }
        }

        [XmlIgnore]
        public static string FileConfig
        {
            get { return PathTemp + "\\Config.config"; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Shared instance set up by Inicializar; being static, it is not written into the
        /// serialized file.
        /// </summary>
        [XmlIgnore]
        public static ClConfiguracao Configuracao { get; set; }

        public bool Filtrar { get; set; }
        public bool Capturar { get; set; }
        public bool ReceberEmBytes { get; set; }
        public e_SendMode ModoEnvio { get; set; }
        #endregion

        public enum e_SendMode
        {
            Texto,
            Byte
        }

        #region Metodos
        /// <summary>
        /// Inicializa as configurações de usuario
        /// </summary>
        /// <remarks>
        /// Diretorios e configurações
        /// </remarks>
        public static void Inicializar()
        {
            //Assegura a existencia dos principais diretorios;
            ClGeral.Diretorios(PathTemp);

            if (Configuracao == null)
                Configuracao = new ClConfiguracao();

            Configuracao.Abrir();
        }

        /// <summary>
        /// Salava a configuração atual
        /// </summary>
        public void Salvar()
        {
            ClGeral.Serializar(this, FileConfig, this.GetType());
        }

        /// <summary>
        /// Carrega a configuração atual
        /// </summary>
        public void Abrir()
        {
            // Writes the current values first when the file is missing, so the read below finds a
            // file and the first run stores the defaults.
            if (!File.Exists(FileConfig))
                Salvar();

            (ClGeral.Deserealizar(FileConfig, this.GetType()) as ClConfiguracao).CopyTo(this);
        }

        /// <summary>
        /// Copies each of the four persisted properties; a property left out here is dropped by
        /// both Abrir and Clone.
        /// </summary>
        public void CopyTo(ClConfiguracao outro)
        {
            if (outro == null)
                throw new Exception("Destino é nulo");

            outro.Capturar=this.Capturar;
            outro.Filtrar=this.Filtrar;
            outro.ModoEnvio=this.ModoEnvio;
            outro.ReceberEmBytes=this.ReceberEmBytes;
        }

        public ClConfiguracao Clone()
        {
            var retorno = new ClConfiguracao();
            CopyTo(retorno);

            return retorno;
        }
        #endregion

    }
}
