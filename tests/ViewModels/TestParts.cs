/*
 * Supplies MEF exports that stand in for the dispatcher, user settings and prompt presenter, so
 * JobsFolderFixture's container can compose DeliveryQueueViewModel without a UI.
 */
namespace IXVEVO.DeliveryAndStatus.Tests.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Windows.Threading;

    using IXVEVO.DeliveryAndStatus.Desktop.App.Interfaces;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;

    /// <summary>Runs dispatched work at once, on the calling thread, and counts it.</summary>
    [Export(typeof(IDispatcherFacade))]
    internal class TestDispatcher : IDispatcherFacade
    {
        public int Invocations { get; private set; }

        public void BeginInvoke(DispatcherPriority priority, Delegate method)
        {
            // The method runs before the count rises, so a test waiting on Invocations sees the
            // work already done.
            method.DynamicInvoke();
            Invocations++;
        }
    }

    /// <summary>Settings kept in memory.</summary>
    [Export(typeof(IUserSettings))]
    internal class TestSettings : IUserSettings
    {
        public QueueViewingMode DeliveryQueueViewingMode { get; set; }

        public bool IsPauseAllDeliveries { get; set; }
    }

    /// <summary>Records the prompts asked for and answers them with <see cref="OnShow"/>.</summary>
    [Export(typeof(IUserPromptPresenter))]
    internal class TestPresenter : IUserPromptPresenter
    {
        public List<ContentJobViewModel> Shown { get; } = new List<ContentJobViewModel>();

        /// <summary>
        /// By default every prompt is declined.
        /// </summary>
        public Func<ContentJobViewModel, bool> OnShow { get; set; } = job => false;

        public int CloseCount { get; private set; }

        public bool IsUserPromptActive { get; set; }

        public bool Show(ContentJobViewModel jobViewModel)
        {
            // Records the job before answering, so tests can inspect it even when OnShow declines.
            Shown.Add(jobViewModel);
            return OnShow(jobViewModel);
        }

        public void CloseActivePrompt()
        {
            // Only counts the call and closes nothing.
            CloseCount++;
        }
    }
}
