using System;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// One instance agent will be responsible for preloading for a specific server. If there's a 
    /// need to switch servers, this object will be responible for disposing them. 
    /// </summary>
    public interface IWBrowserPreloader : IDisposable
    {
        /// <summary>
        /// Returns a preloaded and requested browser and uri + token.
        /// 
        /// One prloader has one WB control and associated PreloadedWebBrowser. 
        /// Only return a PreloadedBrowserCheckout if PreloadedWebBrowser is not checked out and
        /// matching url (with fragment). 
        /// 
        /// For server 10.3.0, once it's return or requested, tokens are destructed immediately. To be
        /// generic, PreloadBrowserAgent will act as an acquired control / token carrier instead of 
        /// storing toe preloaded browser in a place and expose it. In 10b3.0 server-wide change, 
        /// it's better to keep them in one object so it's clear to see how it's handled. 
        /// 
        /// This function needs to be called on UI thread due to Wb operations. 
        /// </summary>
        IWPreloadedBrowserCheckout CheckoutBrowser(string url, object token);
        /// <summary>
        /// 1. If preloader in CheckedOut state, attest if navigated url (without fragment comparison) same as the browser preloaded.
        ///    Return true if they are, otherwie return false. 
        /// 2. If ptreloader in disposeing state, takes new token and navigated url, schedule an preloading onto newly checkedout browser
        ///    and dispose the checked out browser by calling preloaded browser's dispose. Return false.
        ///    
        /// This function needs to be called on UI thread due to Wb operations. 
        /// </summary>
        bool ReturnBrowser(IWPreloadedBrowserCheckout browserCheckout, string navigatedUrl, object updatedToken);
        /// <summary>
        /// if preloader in "Disposing" state, attest browserCheckout control and token not changed form above operations. 
        /// Call dispose on browserCheckout and schedule load as normal. 
        /// 
        /// This function needs to be called on UI thread due to Wb operations. Async call only after the browser has been returned
        /// </summary>
        void DisposeCheckedoutBrowser(IWPreloadedBrowserCheckout browserCheckout);
        /// <summary>
        /// When server got switched
        /// 
        /// 1. If "Free", load preload and generate event
        /// 2. If "Busy" set a flag and preloading after returning
        /// 3. If "Dispose", schedule preloading after disposed. 
        /// </summary>
        void Load(IWWeldaVoServer server);
        /// <summary>
        /// When server got switched, reset the connection stored in the preload controls. Needs to be called on UI thread.
        /// </summary>
        void Reset();
        /// <summary>
        /// When preloading is completed
        /// </summary>
        event EventHandler<string> PreloadingComplete;
    }
}
