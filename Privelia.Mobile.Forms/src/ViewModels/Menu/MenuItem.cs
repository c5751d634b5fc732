namespace Privelia.Mobile.Forms.ViewModels.Menu
{
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    /// <summary>
    /// Elemento de menú del despliegue derecho
    /// </summary>
    public class MenuItem
    {
        /// <summary>
        /// Indicador que determina si el comando de carga de página se ha ejecutado.
        /// </summary>
        private bool isCommandExecuting;

        /// <summary>
        /// Comando de Xamarin que dispara la acción de ir a la página correspondiente al elemento.
        /// </summary>
        private Command loadPageCommand;

        /// <summary>
        /// Obtiene o establece el nombre del elemento
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Obtiene o establece la descripción del elemento
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Obtiene o establece la acción de ir a la página o acción correspondiente.
        /// </summary>
        /// <remarks>
        /// Se puede realizar un envío de mensaje hacia la página del DetailViewModel o sustituir el contenido de una
        /// de las secciones (sin crear una página nueva)
        /// </remarks>
        public Func<Task> LoadPage { get; set; }

        /// <summary>
        /// Obtiene el comando que dispara la acción de ir a la página o mandar llamar un método/acción en el View Model.
        /// </summary>
        public Command LoadPageCommand
        {
            get
            {
                return this.loadPageCommand ?? (this.loadPageCommand = new Command(async () =>
                {
                    // The flag disables the command while LoadPage runs, so a double tap does not
                    // open the page twice.
                    this.isCommandExecuting = true;
                    this.LoadPageCommand.ChangeCanExecute();

                    // With no LoadPage set, the command does nothing but still toggles its enabled
                    // state.
                    if (this.LoadPage != null)
                    {
                        await this.LoadPage();
                    }
                    
                    // The command is re-enabled only after LoadPage's task has completed.
                    this.isCommandExecuting = false;
                    this.LoadPageCommand.ChangeCanExecute();
                }, () => this.isCommandExecuting == false));
            }
        }
    }
}
