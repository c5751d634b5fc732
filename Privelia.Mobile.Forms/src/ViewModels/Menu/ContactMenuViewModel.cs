namespace Privelia.Mobile.Forms.ViewModels.Menu
{
    using System;
    using System.Threading;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Services.Contracts;
    using Xamarin.Forms;

    /// <summary>
    /// Menú de opciones de contacto
    /// </summary>
    public class ContactMenuViewModel : MenuViewModel
    {
        /// <summary>
        /// Servicio de administración de cuentas de usuarios.
        /// </summary>
        private readonly IAccountService accountService;

        /// <summary>
        /// Servicio de administración de archivos locales.
        /// </summary>
        private readonly ILocalFileService localFileService;

        /// <summary>
        /// Indicador que determina si se está subiendo un archivo de diagnóstico.
        /// </summary>
        private bool isUploading;

        /// <summary>
        /// Progreso de subida del archivo de diagnóstico.
        /// </summary>
        private double uploadProgress;

        /// <summary>
        /// Comando de cancelación de la subida.
        /// </summary>
        private Command cancelUploadCommand;

        /// <summary>
        /// Fuente de cancelación de la subida del archivo de diagnóstico.
        /// </summary>
        private CancellationTokenSource uploadCancellationToken;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ContactMenuViewModel"/>.
        /// </summary>
        /// <param name="accountService">
        /// Servicio de administración de cuentas de usuarios.
        /// </param>
        /// <param name="localFileService">
        /// Servicio de administración de archivos locales.
        /// </param>
        public ContactMenuViewModel(IAccountService accountService, ILocalFileService localFileService)
        {
            this.accountService = accountService;
            this.localFileService = localFileService;
        }

        /// <summary>
        /// Obtiene el título de la página seleccionada
        /// </summary>
        public override string Title => AppResources.ContactPageTitle;

        /// <summary>
        /// Obtiene o establece un valor indicador que determina si se está subiendo un archivo de diagnóstico.
        /// </summary>
        public bool IsUploading
        {
            get
            {
                return this.isUploading;
            }

            set
            {
                SetProperty(ref this.isUploading, value);
            }
        }

        /// <summary>
        /// Obtiene o establece el valor del progreso de subida de un archivo.
        /// </summary>
        public double UploadProgress
        {
            get
            {
                return this.uploadProgress;
            }

            set
            {
                SetProperty(ref this.uploadProgress, value);
            }
        }

        /// <summary>
        /// Obtiene el comando de cancelación de la subida.
        /// </summary>
        public Command CancelUploadCommand
        {
            get
            {
                return this.cancelUploadCommand ?? (this.cancelUploadCommand = new Command(() => { }));
            }
        }

        /// <summary>
        /// Crea la lista de elementos del menú
        /// </summary>
        protected override void CreateMenuItems()
        {
            // Items appear in the menu in the order they are added.
            this.MenuItems.Add(new MenuItem()
            {
                Name = AppResources.GeneralFeedbackMenuItem,
                LoadPage = async () =>
                {
                    await this.Navigation.PushAsync<GeneralFeedbackViewModel>();
                }
            });

            this.MenuItems.Add(new MenuItem()
            {
                Name = AppResources.BugFeedbackMenuItem,
                LoadPage = async () =>
                {
                    await this.Navigation.PushAsync<BugFeedbackViewModel>();
                }
            });

            this.MenuItems.Add(new MenuItem()
            {
                Name = AppResources.SendProblemInformationMenuItem,
                LoadPage = async () =>
                {
                    // State is reset on every upload: progress goes back to 0, and a new
                    // cancellation source replaces any earlier one.
                    this.IsUploading = true;
                    this.UploadProgress = 0;
                    this.uploadCancellationToken = new CancellationTokenSource();

                    // The log is saved before the diagnostics file is uploaded.
                    await Logger.Current.SaveLog();

                    var uploadResult = await this.accountService.UploadDiagnostics(
                        this.localFileService.GetDiagnosticsFileName(), 
                        this.OnUploadDiagnosticsProgressChanged, 
                        this.uploadCancellationToken);

                    // Cleared before either outcome is shown, so the upload indicator is gone when
                    // the alert appears.
                    this.IsUploading = false;

                    if (!uploadResult.Succeeded)
                    {
                        // The failure message is queued on the main thread and not awaited. The
                        // success alert below is awaited.
                        Device.BeginInvokeOnMainThread(() => { this.DisplayServiceResponse(uploadResult); });

                        return;
                    }

                    await this.DisplayAlert(AppResources.DiagnosticsReceivedTitle, AppResources.DiagnosticsReceivedMessage, AppResources.OkButton);
                }
            });

            this.MenuItems.Add(new MenuItem()
            {
                Name = AppResources.DeleteProfileMenuItem,
                LoadPage = async () =>
                {
                    // The account is deleted only after the user confirms.
                    var shouldDelete = await this.DisplayAlert(
                        AppResources.DeleteProfileMessageTitle,
                        AppResources.DeleteProfileMessage,
                        AppResources.OkButton,
                        AppResources.CancelButton);

                    if (shouldDelete)
                    {
                        var deleteAccountResponse = await this.accountService.DeleteAccount();

                        if (deleteAccountResponse.Succeeded)
                        {
                            // The user is logged off only once the server confirms the deletion.
                            // Otherwise the error is shown and the session stays.
                            await App.CurrentApp.LogOff();
                        }
                        else
                        {
                            await this.DisplayAlert(
                                AppResources.OopsTitle,
                                deleteAccountResponse.ErrorMessage,
                                AppResources.OkButton);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Evento que se lanza cuando cambia el progreso de subida del archivo de diagnóstico.
        /// </summary>
        /// <param name="progress">
        /// Promedio de progreso de subida del archivo (0-100)
        /// </param>
        private void OnUploadDiagnosticsProgressChanged(double progress)
        {
            // UploadProgress is a bound property, so it is always set on the main thread whatever
            // thread reports the progress.
            Device.BeginInvokeOnMainThread(() =>
            {
                this.UploadProgress = progress;
            });
        }
    }
}
