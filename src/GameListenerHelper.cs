/*
 * Bridges Android Java callbacks into Unity code. ICallBackListener is an AndroidJavaProxy for the
 * Java interface named in basePack. The Java side calls its methods by name, passing a success
 * flag and a JSON string, possibly from a thread other than Unity's main thread. Each handler
 * parses the JSON where it is called, then uses SynchronizationContext.Send to run the matching
 * listener method on the context captured at construction. The nested interfaces are the contracts
 * that screens implement to receive these results.
 */
using System;
using LitJson;
using System.Threading;
using UnityEngine;

public class GameListenerHelper
{
    /// <summary>
    /// Every proxy is built against this Java interface name. The handler method names and
    /// parameter types below must match that interface for the calls to reach them.
    /// </summary>
    private static string basePack = "com.ym.game.IUnitySendMessageCallback";

    /// <summary>
    /// Each instance serves one screen: only the field for the listener type passed to the
    /// constructor is set. A callback meant for another listener type would find its field null.
    /// </summary>
    public class ICallBackListener : AndroidJavaProxy
    {
        private readonly IHomeListener titleListener;

        private readonly IFarmListener farmListener;

        private readonly IHomeWareListener wareListener;

        private readonly IOrderListener orderListener;

        private readonly IRedPackListener redpackListener;

        private readonly IDialogListener dialogListener;

        /// <summary>
        /// Captured from the thread that builds the proxy, so the proxy is expected to be created
        /// on Unity's main thread. Where Current is null there, every Send below would throw.
        /// </summary>
        private SynchronizationContext mainThreadSynContext;

        public ICallBackListener(IHomeListener listener) : base(basePack)
        {
            mainThreadSynContext = SynchronizationContext.Current;
            this.titleListener = listener;
        }
        public ICallBackListener(IFarmListener listener) : base(basePack)
        {
            mainThreadSynContext = SynchronizationContext.Current;
            this.farmListener = listener;
        }
        public ICallBackListener(IHomeWareListener listener) : base(basePack)
        {
            mainThreadSynContext = SynchronizationContext.Current;
            this.wareListener = listener;
        }

        public ICallBackListener(IOrderListener listener) : base(basePack)
        {
            mainThreadSynContext = SynchronizationContext.Current;
            this.orderListener = listener;
        }

        public ICallBackListener(IRedPackListener listener) : base(basePack)
        {
            mainThreadSynContext = SynchronizationContext.Current;
            this.redpackListener = listener;
        }

        public ICallBackListener(IDialogListener listener) : base(basePack)
        {
            mainThreadSynContext = SynchronizationContext.Current;
            this.dialogListener = listener;
        }


        /// <summary>
        /// When isSuccess is false, result is not parsed and is passed as the message to onError.
        /// </summary>
        void onHomeSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                // Parsed on the calling thread before the hop, so only the finished object crosses
                // to the main thread.
                HomeInfoEntity home = JsonUtility.FromJson<HomeInfoEntity>(result);
                // Send blocks until the listener has run on the captured context. The gameClick
                // reset below therefore happens only after the screen has handled the result.
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    titleListener.onHomeResult(home);
                }, null);
            }
            else
            {
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    titleListener.onError(result);
                }, null);
            }

            // Re-enables taps whether the call succeeded or failed.
            GameClickControl.GetGameClick().gameClick = true;
        }

        void onGetGuideSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                GuideEntity guide = JsonUtility.FromJson<GuideEntity>(result);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onGuideSuccess(guide);
                }, null);
            }
            else
            {
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onError(result);
                }, null);
            }
            GameClickControl.GetGameClick().gameClick = true;
        }


        void onCloudSpeedSuccess(bool isSuccess, string result)
        {
            // Before the answer is handled, so the cloud effect can block taps for its 2 s.
            GameClickControl.GetGameClick().gameClick = true;
            if (isSuccess)
            {
                // The speed-up reply is parsed with JsonUtility, while the unlock, accelerator and
                // purchase replies use LitJson.
                StatusEntity status = JsonUtility.FromJson<StatusEntity>(result);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onSpeedUpSuccess(status);
                }, null);
            }
            else
            {

                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onError(result);
                }, null);
            }
        }



        void onFarmLandListSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                // LitJson's JsonMapper fills LandListEntity from the reader, and only its landList
                // array is passed on.
                JsonReader reader = new JsonReader(result);
                LandListEntity r = JsonMapper.ToObject<LandListEntity>(reader);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onInitFarmResult(r.landList);
                }, null);
            }
            else
            {
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onError(result);
                }, null);
            }
            GameClickControl.GetGameClick().gameClick = true;
        }

        /// <summary>
        /// The unlock, accelerator, seed purchase and video reward handlers share one shape: parse
        /// a StatusEntity, hand it to the matching IFarmListener method, then re-enable taps.
        /// </summary>
        void onLandUnLockSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                JsonReader reader = new JsonReader(result);
                StatusEntity status = JsonMapper.ToObject<StatusEntity>(reader);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onUnLockLandSuccess(status);
                }, null);
            }
            else
            {
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onError(result);
                }, null);
            }
            GameClickControl.GetGameClick().gameClick = true;
        }

        void onUseAcceleratorsSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                JsonReader reader = new JsonReader(result);
                StatusEntity r = JsonMapper.ToObject<StatusEntity>(reader);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onUseAcceleratorSuccess(r);
                }, null);
            }
            else
            {
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onError(result);
                }, null);
            }
            GameClickControl.GetGameClick().gameClick = true;
        }

        void onBuySeedSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                JsonReader reader = new JsonReader(result);
                StatusEntity r = JsonMapper.ToObject<StatusEntity>(reader);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onBuySeedResult(r);
                }, null);
            }
            else
            {
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onError(result);
                }, null);
            }
            GameClickControl.GetGameClick().gameClick = true;
        }

        void onHomeWareListSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                JsonReader reader = new JsonReader(result);
                // The warehouse reply uses the same LandListEntity shape as the farm land list.
                // Its landList holds the items for the requested tab.
                LandListEntity r = JsonMapper.ToObject<LandListEntity>(reader);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    wareListener.onHomeWareListResult(r.landList);
                }, null);
            }
            else
            {
                wareListener.onError(result);
            }
        }

        void onOrderListSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                JsonReader reader = new JsonReader(result);
                // Unlike the land list, the whole LandListEntity goes to the order listener rather
                // than one of its arrays.
                LandListEntity r = JsonMapper.ToObject<LandListEntity>(reader);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    orderListener.onGetOrderListResult(r);
                }, null);
            }
            else
            {
                orderListener.onError(result);
            }
            GameClickControl.GetGameClick().gameClick = true;
        }

        void onOrderReceiveSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                JsonReader reader = new JsonReader(result);
                StatusEntity r = JsonMapper.ToObject<StatusEntity>(reader);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    orderListener.onOrderReceiveResult(r);
                }, null);
            }
            else
            {
                orderListener.onError(result);
            }
            GameClickControl.GetGameClick().gameClick = true;
        }

        /// <summary>
        /// The two video reward handlers differ only in which IFarmListener method receives the
        /// parsed status.
        /// </summary>
        void onIncrVideoSeedSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                JsonReader reader = new JsonReader(result);
                StatusEntity r = JsonMapper.ToObject<StatusEntity>(reader);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onVideoSeedResult(r);
                }, null);
            }
            else
            {
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onError(result);
                }, null);
            }
            GameClickControl.GetGameClick().gameClick = true;
        }

        void onIncrVideoAcceleratorsSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                JsonReader reader = new JsonReader(result);
                StatusEntity r = JsonMapper.ToObject<StatusEntity>(reader);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onVideoAcceleratorsResult(r);
                }, null);
            }
            else
            {
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    farmListener.onError(result);
                }, null);
            }
            GameClickControl.GetGameClick().gameClick = true;
        }

        void onRedPackListSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                JsonReader reader = new JsonReader(result);
                // Reads the redPackList array of LandListEntity instead of landList.
                LandListEntity r = JsonMapper.ToObject<LandListEntity>(reader);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    redpackListener.onRedPackListResult(r.redPackList);
                }, null);
            }
            else
            {
                redpackListener.onError(result);
            }
        }

        void onGetCheckCloud(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                // The cloud check reply reuses GuideEntity as its result type.
                GuideEntity guide = JsonUtility.FromJson<GuideEntity>(result);
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    dialogListener.onGetCheckCloudListResult(guide);
                }, null);
            }
            else
            {
                mainThreadSynContext.Send(delegate (System.Object ss)
                {
                    dialogListener.onError(result);
                }, null);
            }
        }



    }

    /// <summary>
    /// Farm screen contract. Each method is reached from a handler above through the captured
    /// context, including onError.
    /// </summary>
    public interface IFarmListener
    {
        void onInitFarmResult(LandEntity[] landList);
        void onSpeedUpSuccess(StatusEntity status);
        //解锁土地
        void onUnLockLandSuccess(StatusEntity status);

        void onUseAcceleratorSuccess(StatusEntity status);
        void onBuySeedResult(StatusEntity status);
        void onVideoSeedResult(StatusEntity status);
        void onVideoAcceleratorsResult(StatusEntity status);
        void onError(string message);
        void onGuideSuccess(GuideEntity guide);
    }

    /// <summary>
    /// Home screen contract, served by onHomeSuccess.
    /// </summary>
    public interface IHomeListener
    {
        void onHomeResult(HomeInfoEntity home);
        void onError(string message);
    }


    /// <summary>
    /// Warehouse contract: onHomeWareListResult receives the item array for the requested tab.
    /// </summary>
    public interface IHomeWareListener
    {
        void onHomeWareListResult(LandEntity[] landList);
        void onError(string message);
    }

    /// <summary>
    /// onGetOrderListResult gets the whole parsed entity, and onOrderReceiveResult gets the
    /// StatusEntity from onOrderReceiveSuccess.
    /// </summary>
    public interface IOrderListener
    {
        void onGetOrderListResult(LandListEntity order);

        void onOrderReceiveResult(StatusEntity order);
        void onError(string message);
    }


    /// <summary>
    /// Receives the redPackList array parsed from the red-pack list reply.
    /// </summary>
    public interface IRedPackListener
    {
        void onRedPackListResult(LandEntity[] order);
        void onError(string message);
    }

    /// <summary>
    /// Receives the cloud check result as a GuideEntity.
    /// </summary>
    public interface IDialogListener
    {
        void onGetCheckCloudListResult(GuideEntity bean);
        void onError(string message);
    }

}
