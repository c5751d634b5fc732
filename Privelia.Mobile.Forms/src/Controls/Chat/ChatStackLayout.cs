/*
 * Shows an observable collection of chats as a vertical stack of ChatEntry views and keeps the
 * stack in step with it. Assigning ItemSource subscribes to the collection's change events,
 * rebuilds every child from scratch, and then runs ScrollDownCommand if one is set. Later
 * additions are appended at the bottom, and removals delete the entry that ContainsChat matches.
 * ScrollDownCommand is a plain property, so it must be assigned before ItemSource for the initial
 * scroll to run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Privelia.Mobile.Model;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.Chat
{
    public class ChatStackLayout : StackLayout
    {
        /// <summary>
        /// Bindable so the collection can come from a view model; the default null builds no
        /// children until a collection is assigned.
        /// </summary>
        public static readonly BindableProperty ItemSourceProperty =
            BindableProperty.Create<ChatStackLayout, ObservableCollection<Model.Chat>>(
                p => p.ItemSource, null);

        public ChatStackLayout()
        {
            Orientation = StackOrientation.Vertical;
        }

        public ObservableCollection<Model.Chat> ItemSource
        {
            get { return (ObservableCollection<Model.Chat>) GetValue(ItemSourceProperty); }
            set { SetValue(ItemSourceProperty, value); }
        }

        public Command ScrollDownCommand { get; set; }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Only ItemSource changes trigger work; assigning null leaves the current children in
            // place.
            if (propertyName == ItemSourceProperty.PropertyName)
            {
                if (ItemSource != null)
                {
                    ItemSource.CollectionChanged += ItemSourceCollectionChanged;
                    RebuildChats();
                }
            }
        }

        void ItemSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var oldItem in e.OldItems)
                {
                    // Each child is cast to ChatEntry, so the stack must hold nothing but
                    // ChatEntry views.
                    var itemView = Children.FirstOrDefault(p => ((ChatEntry)p).ContainsChat((Model.Chat)oldItem));
                    if (itemView != null)
                    {
                        Children.Remove(itemView);
                    }
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // New entries always go to the end of the stack, whatever index the collection
                // reports for them.
                foreach (var newItem in e.NewItems)
                {
                    Children.Add(new ChatEntry((Model.Chat)newItem, false));
                }
            }

        }

        /// <summary>
        /// Clearing first keeps a newly assigned collection from stacking its entries on top of the
        /// previous collection's entries.
        /// </summary>
        void RebuildChats()
        {
            Children.Clear();
            foreach (var chat in ItemSource)
            {
                Children.Add(new ChatEntry(chat, false));
            }

            if (ScrollDownCommand != null)
            {
                ScrollDownCommand.Execute(null);
            }
        }
    }
}
