/*
 * Lets the user choose how many credits to buy, starts the purchase, and shows the remaining
 * balance and the purchase items for the current profile. A slider value change maps to a price
 * string and an even quantity. BuyCommand passes that quantity to the purchase service, which
 * reports back through PurchaseResultEvent. A successful result adds the bought quantity to the
 * profile's purchased count and reloads the items from the server. isBuying keeps BuyCommand
 * disabled from the tap until a result arrives; the event is subscribed in the constructor and
 * removed in OnDisappearing.
 */
namespace Privelia.Mobile.Forms.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Services.Contracts;
    using Xamarin.Forms;


    public class PurchaseItemsViewModel : NavigationViewModel
    {
        private readonly IPurchaseService purchaseService;
        private List<PurchaseItem> purchaseItems;
        private string remainingCredits;
        private string requestedAmount;
        private Command buyCommand;
        private string requestedQuantityFormatted;
        private int requestedQuantity;
        /// <summary>
        /// This flag is true from a buy tap until OnPurchaseResult clears it on the main thread. It
        /// is the only input to BuyCommand's can-execute check.
        /// </summary>
        private bool isBuying;

        public PurchaseItemsViewModel(IPurchaseService purchaseService)
        {
            this.purchaseService = purchaseService;
            this.purchaseService.PurchaseResultEvent += this.OnPurchaseResult;
            // On iOS, unconsumed purchases are checked first. The item list is then loaded with
            // GetPurchaseItemsForProfile rather than the renewing call.
            Task.Run(
                async () =>
                    {
                        if (Device.OS == TargetPlatform.iOS)
                        {
                            this.purchaseService.CheckForUnConsumedPurchases();
                        }

                        await this.ReloadPurchaseItems(false);
                    });
            // Initializes the price and quantity texts for a value of 0, which gives 3 steps: "€
            // 2,99" and a quantity of 6.
            this.RequestedBuyValueChanged(new ValueChangedEventArgs(0, 0));
        }

        public string RemainingCredits
        {
            get
            {
                return this.remainingCredits;
            }
            set
            {
                this.SetProperty(ref this.remainingCredits, value);
            }
        }

        public string RequestedQuantityFormatted
        {
            get
            {
                return this.requestedQuantityFormatted;
            }
            set
            {
                this.SetProperty(ref this.requestedQuantityFormatted, value);
            }
        }

        public string RequestedAmount
        {
            get
            {
                return this.requestedAmount;
            }
            set
            {
                this.SetProperty(ref this.requestedAmount, value);
            }
        }

        public Command BuyCommand
        {
            get
            {
                return this.buyCommand
                    ?? (this.buyCommand = new Command(
                        () =>
                            {
                                this.isBuying = true;
                                this.BuyCommand.ChangeCanExecute();
                                this.purchaseService.PurchasePrivelia(this.requestedQuantity);
                                this.BuyCommand.ChangeCanExecute();
                            },
                        () => !this.isBuying));
            }
        }

        public List<PurchaseItem> PurchaseItems
        {
            get
            {
                return this.purchaseItems;
            }
            set
            {
                this.SetProperty(ref this.purchaseItems, value);
            }
        }

        /// <summary>
        /// After this unsubscribe, results that arrive once the page has disappeared no longer
        /// reset isBuying or trigger a reload.
        /// </summary>
        public override void OnDisappearing()
        {
            this.purchaseService.PurchaseResultEvent -= this.OnPurchaseResult;
            base.OnDisappearing();
        }

        public void RequestedBuyValueChanged(ValueChangedEventArgs args)
        {
            // The value maps linearly to 3 + 47 * value steps, rounded with Math.Round's default
            // to-even rule. So 0 gives 3, 1 gives 50, and 0.5 gives 26.5, which rounds to 26.
            var steps = (int)Math.Round((3 + (args.NewValue * 47)), 0);
            // The price is the step count minus one followed by ",99" after a euro sign, so 26
            // steps reads "€ 25,99". The quantity is always twice the step count, here 52.
            this.RequestedAmount = string.Format("\u20AC {0},99", steps - 1);
            this.RequestedQuantityFormatted = string.Format(AppResources.NumberOfPrivelia_0_, steps * 2);
            this.requestedQuantity = steps * 2;
        }

        public async Task ReloadPurchaseItems(bool renewFromServer)
        {
            this.IsBusy = true;

            // Without a profile or profile id, nothing is loaded and only IsBusy is cleared.
            if (App.CurrentApp.ProfileStatus != null && App.CurrentApp.ProfileStatus.ProfileId != null)
            {
                // The balance is purchased minus used likes. Zero or below shows the no-credits
                // label, exactly one shows the singular label, and a balance such as 5 fills the
                // formatted "left" label.
                var remaining = App.CurrentApp.ProfileStatus.PurchasedLikes - App.CurrentApp.ProfileStatus.UsedLikes;
                if (remaining <= 0)
                {
                    this.RemainingCredits = AppResources.YouDontHaveAnyGlimpsesLabel;
                }
                else if (remaining == 1)
                {
                    this.RemainingCredits = AppResources.YouHaveOnePriveliaLeftLabel;
                }
                else
                {
                    this.RemainingCredits = string.Format(AppResources.YouHave_0_PriveliaLeftLabel, remaining);
                }

                // When renewFromServer is true, which happens after a successful purchase,
                // RenewPurchaseItemsForProfile is used; the constructor's first load passes false
                // and uses GetPurchaseItemsForProfile.
                var response = renewFromServer
                    ? await this.purchaseService.RenewPurchaseItemsForProfile(App.CurrentApp.ProfileStatus.ProfileId.Value)
                    : await this.purchaseService.GetPurchaseItemsForProfile(App.CurrentApp.ProfileStatus.ProfileId.Value);

                // If cancellation was requested during the await, the response is dropped, but
                // IsBusy is still reset.
                if (this.CancellationTokenSource.IsCancellationRequested)
                {
                    this.IsBusy = false;
                    return;
                }

                this.IsBusy = false;
                Device.BeginInvokeOnMainThread(
                    () =>
                        {
                            this.DisplayServiceResponse(response);
                            if (response.Succeeded)
                            {
                                this.PurchaseItems = response.Entities.ToList();
                            }
                        });
            }
            else
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// The re-enable of BuyCommand is posted to the main thread for every result, including
        /// null. A null result does nothing else.
        /// </summary>
        private void OnPurchaseResult(PurchaseResult result)
        {
            Device.BeginInvokeOnMainThread(
                () =>
                    {
                        this.isBuying = false;
                        this.BuyCommand.ChangeCanExecute();
                    });

            // A blank Error counts as success. The product quantity is added to the local
            // purchased count before the reload, so the remaining-credits text built there already
            // includes it.
            if (result != null && string.IsNullOrWhiteSpace(result.Error))
            {
                App.CurrentApp.ProfileStatus.PurchasedLikes += result.Product.Quantity;
                Task.Run(async () => await this.ReloadPurchaseItems(true));
            }
            else if (result != null)
            {
                // A non-blank error is shown as-is in an alert on the main thread.
                Device.BeginInvokeOnMainThread(() => this.DisplayAlert(AppResources.OopsTitle, result.Error, AppResources.OkButton));
            }
        }
    }
}
