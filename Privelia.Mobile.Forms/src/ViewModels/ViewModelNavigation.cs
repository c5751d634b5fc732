/*
 * Wraps an INavigation and forwards every stack, push and pop call to it, adding generic pushes
 * that build the page for a view model type through ViewFactory.CreatePage. It also treats
 * MinModalStack modal pages (1 on Android, 0 elsewhere) as a base that does not count as a pushed
 * modal. IsPreviousModalPageOfViewModel and TryPopModalAsync both rely on that base.
 */
using Privelia.Mobile.Forms.Factories;

using Xamarin.Forms;

using XLabs.Forms.Mvvm;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Privelia.Mobile.Forms.ViewModels
{
  public class ViewModelNavigation : INavigation
  {
    private readonly INavigation implementor;

    public ViewModelNavigation(INavigation implementor)
    {
      this.implementor = implementor;
    }

    public static int MinModalStack
    {
      get { return Device.OS == TargetPlatform.Android ? 1 : 0; }
    }

    public IReadOnlyList<Page> NavigationStack
    {
      get { return implementor.NavigationStack; }
    }

    public IReadOnlyList<Page> ModalStack
    {
      get { return implementor.ModalStack; }
    }

    public bool IsPreviousModalPageOfViewModel<TViewModel>()
      where TViewModel: ViewModel
    {
      // With more than one modal above the base, the second-to-top modal is checked; for example,
      // on Android with three modals that is index 1. With exactly one modal above the base, the
      // previous page is the app's MainPage; with none, the result is false.
      if (ModalStack.Count > MinModalStack + 1)
      {
        var page = ModalStack[ModalStack.Count - 2];
        return page.BindingContext is TViewModel;
      }
      else if (ModalStack.Count == MinModalStack + 1)
      {
        return Application.Current.MainPage.BindingContext is TViewModel;
      }
      return false;
    }

    public void RemovePage(Page page)
    {
      implementor.RemovePage(page);
    }

    public void InsertPageBefore(Page page, Page before)
    {
      implementor.InsertPageBefore(page, before);
    }

    public Task PushAsync<TViewModel>(Action<TViewModel, Page> activateAction = null, bool useCache = false)
      where TViewModel: ViewModel
    {
      // activateAction and useCache go to ViewFactory.CreatePage, and the non-generic overload
      // pushes the page it returns.
      return PushAsync(ViewFactory.CreatePage(activateAction, useCache));
    }

    public Task PushModalAsync<TViewModel>(Action<TViewModel, Page> activateAction = null, bool animated = true, bool useCache = false)
      where TViewModel: ViewModel
    {
      return PushModalAsync(ViewFactory.CreatePage(activateAction, useCache), animated);
    }

    public Task PushModalAsync(Page page, bool animated)
    {
      return implementor.PushModalAsync(page, animated);
    }

    public Task PushModalAsync(Page page)
    {
      return implementor.PushModalAsync(page);
    }

    public Task PushAsync(Page page)
    {
      return implementor.PushAsync(page);
    }

    public Task PushAsync(Page page, bool animated)
    {
      return implementor.PushAsync(page, animated);
    }

    public Task PopToRootAsync()
    {
      return implementor.PopToRootAsync();
    }

    public Task PopToRootAsync(bool animated)
    {
      return implementor.PopToRootAsync(animated);
    }

    public Task<Page> PopModalAsync()
    {
      return implementor.PopModalAsync();
    }

    public Task<Page> PopModalAsync(bool animated)
    {
      return implementor.PopModalAsync(animated);
    }

    public async Task<bool> TryPopModalAsync(bool animated = true)
    {
      // Pops only when a modal sits above the base, so on Android a count of 1 returns false
      // without popping.
      if (ModalStack.Count > MinModalStack)
      {
        await PopModalAsync(animated);
        return true;
      }
      return false;
    }

    public Task<Page> PopAsync()
    {
      return implementor.PopAsync();
    }

    public Task<Page> PopAsync(bool animated)
    {
      return implementor.PopAsync(animated);
    }
  }
}
