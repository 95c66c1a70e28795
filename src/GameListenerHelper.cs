/*
 * Bridges Java callbacks into C# listener interfaces. ICallBackListener is an AndroidJavaProxy for
 * the Java interface named in callbackInterface, and each constructor stores one listener while
 * leaving the others null. The Java side calls the private handlers by name with a success flag
 * and a string. On success the string is parsed as JSON into an entity and passed to the matching
 * listener method; otherwise it goes unchanged to that listener's onError.
 */
using UnityEngine;

public class GameListenerHelper
{
    
    /// <summary>
    /// Must match the Java interface's fully qualified name, since every proxy instance is built
    /// from it.
    /// </summary>
    static string callbackInterface =
        "com.ym.game.IUnitySendMessageCallback";

    //home接口监听
    public interface IHomeListener
    {
        void onHomeResult(HomeInfoEntity home);
        void onError(string message);
    }
    //果园接口监听
    public interface IFarmListener
    {
        /// <summary>
        /// Implemented by FarmControl; each method is reached from one handler below, for example
        /// onSpeedUpSuccess from onCloudSpeedSuccess.
        /// </summary>
        void onInitFarmResult(LandEntity[] landList);
        void onSpeedUpSuccess(StatusEntity status);
        void onUnLockLandSuccess(StatusEntity status);
        void onUseAcceleratorSuccess(StatusEntity status);
        void onBuySeedResult(StatusEntity status);
        void onVideoSeedResult(StatusEntity status);
        void onVideoAcceleratorsResult(StatusEntity status);
        void onError(string message);


        /// <summary>
        /// Fed by onGetGuideSuccess, which parses with JsonUtility rather than LitJson.
        /// </summary>
        void onGuideSuccess(GuideEntity guide);
    }

    //果仓接口监听
    public interface IHomeWareListener
    {
        /// <summary>
        /// Implemented by HomeWareControl; it receives the landList field of the parsed reply.
        /// </summary>
        void onHomeWareListResult(LandEntity[] landList);
        void onError(string message);
    }
    //订单接口监听
    public interface IOrderListener
    {
        void onGetOrderListResult(HomeListEntity order);
        void onOrderReceiveResult(StatusEntity order);
        void onError(string message);
    }

    //红包接口监听
    public interface IRedPackListener
    {
        /// <summary>
        /// Receives the redPackList field of a LandListEntity, not a separate list type.
        /// </summary>
        void onRedPackListResult(LandEntity[] order);
        void onError(string message);
    }
    public interface IAddCardListener
    {
        void onGetCardListResult(PuzzleEntity puzzle);
        void onAddCardResult(AddCardEntity entity);
        void onError(string message);
    }
    public interface IDialogListener
    {
        void onGetCheckCloudListResult(GuideEntity bean);
        void onError(string message);
    }

    /// <summary>
    /// A proxy is built around a single listener, so Java must only call the handlers that use that
    /// listener's field; the others dereference a null field.
    /// </summary>
    public class ICallBackListener : AndroidJavaProxy
    {
        private readonly IHomeListener titleListener;
        private readonly IFarmListener farmListener;
        private readonly IHomeWareListener wareListener;
        private readonly IOrderListener orderListener;
        private readonly IRedPackListener redpackListener;
        private readonly IDialogListener dialogListener;
        private readonly IAddCardListener addCardListener;

       
        /// <summary>
        /// The overload is chosen by the argument's static type, so a class implementing several of
        /// these interfaces needs a cast to pick one.
        /// </summary>
        public ICallBackListener(IAddCardListener listener)
            : base(callbackInterface)
        {
            addCardListener = listener;
        }

        public ICallBackListener(IHomeListener listener)
            : base(callbackInterface)
        {
            titleListener = listener;
        }

        public ICallBackListener(IFarmListener listener)
            : base(callbackInterface)
        {
            farmListener = listener;

        }

        public ICallBackListener(IHomeWareListener listener)
            : base(callbackInterface)
        {
            wareListener = listener;

        }
        public ICallBackListener(IOrderListener listener)
            : base(callbackInterface)
        {
            orderListener = listener;
        }
        public ICallBackListener(IRedPackListener listener)
            : base(callbackInterface)
        {
            redpackListener = listener;

        }

        public ICallBackListener(IDialogListener listener)
            : base(callbackInterface)
        {
            dialogListener = listener;

        }
        /// <summary>
        /// Nothing here calls these handlers directly; their names and (bool, string) signature are
        /// what the Java side invokes, so renaming or changing either breaks the link without a
        /// compile error.
        /// </summary>
        private void onHomeSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                // JsonUtility fills the entity's serialized fields; keys missing from the JSON
                // leave their defaults.
                HomeInfoEntity entity = JsonUtility.FromJson<HomeInfoEntity>(result);
                titleListener.onHomeResult(entity);
            }
            else
            {
                titleListener.onError(result);
            }
        }
        private void onGetCardList(bool isSuccess, string result)
        {
            if (isSuccess)
            {
            PuzzleEntity entity = JsonUtility.FromJson<PuzzleEntity>(result);
                addCardListener.onGetCardListResult(entity);
            }
            else
            {
                addCardListener.onError(result);
            }
        }
        private void onAddCardSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                AddCardEntity entity = JsonUtility.FromJson<AddCardEntity>(result);
                addCardListener.onAddCardResult(entity);
            }
            else
            {
                addCardListener.onError(result);
            }
        }

        private void onGetGuideSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                GuideEntity entity = JsonUtility.FromJson<GuideEntity>(result);
                farmListener.onGuideSuccess(entity);
            }
            else
            {
                farmListener.onError(result);
            }
        }

        private void onCloudSpeedSuccess(bool isSuccess, string result)
        {
            // Logs both outcomes before dispatching; a failure closes the speed-up dialog through
            // FarmControl.onError.
            Debug.Log("onCloudSpeedSuccess1" + isSuccess + "result" + result);
            if (isSuccess)
            {
                Debug.Log("onCloudSpeedSuccess2");
                StatusEntity entity = JsonUtility.FromJson<StatusEntity>(result);
                Debug.Log("onCloudSpeedSuccess3");
                farmListener.onSpeedUpSuccess(entity);
            }
            else
            {
                Debug.Log("onCloudSpeedSuccess5");
                farmListener.onError(result);
            }
        }

        private void onFarmLandListSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                // Parsed with LitJson through a JsonReader, unlike the JsonUtility handlers; the
                // whole object is read but only landList is forwarded.
                LandListEntity entity = LitJson.JsonMapper.ToObject<LandListEntity>(new LitJson.JsonReader(result));
                farmListener.onInitFarmResult(entity.landList);
            }
            else
            {
                farmListener.onError(result);
            }
        }

        private void onLandUnLockSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                StatusEntity entity = LitJson.JsonMapper.ToObject<StatusEntity>(new LitJson.JsonReader(result));
                farmListener.onUnLockLandSuccess(entity);
            }
            else
            {
                farmListener.onError(result);
            }
        }

        private void onUseAcceleratorsSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                StatusEntity entity = LitJson.JsonMapper.ToObject<StatusEntity>(new LitJson.JsonReader(result));
                farmListener.onUseAcceleratorSuccess(entity);
            }
            else
            {
                farmListener.onError(result);
            }
        }

        private void onBuySeedSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                StatusEntity entity = LitJson.JsonMapper.ToObject<StatusEntity>(new LitJson.JsonReader(result));
                farmListener.onBuySeedResult(entity);
            }
            else
            {
                farmListener.onError(result);
            }
        }
        private void onHomeWareListSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                // The warehouse list reuses LandListEntity; each entry's id and ownNum drive one
                // WareItem in HomeWareControl.
                LandListEntity entity = LitJson.JsonMapper.ToObject<LandListEntity>(new LitJson.JsonReader(result));
                wareListener.onHomeWareListResult(entity.landList);
            }
            else
            {
                wareListener.onError(result);
            }
        }


        private void onOrderListSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                HomeListEntity entity = LitJson.JsonMapper.ToObject<HomeListEntity>(new LitJson.JsonReader(result));
                orderListener.onGetOrderListResult(entity);
            }
            else
            {
                orderListener.onError(result);
            }
        }
        private void onOrderReceiveSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                StatusEntity entity = LitJson.JsonMapper.ToObject<StatusEntity>(new LitJson.JsonReader(result));

                orderListener.onOrderReceiveResult(entity);
            }
            else
            {
                orderListener.onError(result);
            }
        }
        private void onIncrVideoSeedSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                StatusEntity entity = LitJson.JsonMapper.ToObject<StatusEntity>(new LitJson.JsonReader(result));

                // FarmControl only reloads the lands on this reply and does not read the parsed
                // status.
                farmListener.onVideoSeedResult(entity);
            }
            else
            {
                farmListener.onError(result);
            }
        }

        private void onIncrVideoAcceleratorsSuccess(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                StatusEntity entity = LitJson.JsonMapper.ToObject<StatusEntity>(new LitJson.JsonReader(result));

                // FarmControl reads id and acceleratorsNum from this entity.
                farmListener.onVideoAcceleratorsResult(entity);
            }
            else
            {
                farmListener.onError(result);
            }
        }


        private void onRedPackListSuccess(bool isSuccess, string result)
        {
            Debug.Log("onRedPackListSuccess1" + isSuccess + "result" + result);
            if (isSuccess)
            {
                Debug.Log("onRedPackListSuccess2");
                var reader = new LitJson.JsonReader(result);
                Debug.Log("onRedPackListSuccess3");

                LandListEntity entity = LitJson.JsonMapper.ToObject<LandListEntity>(reader);
                Debug.Log("onRedPackListSuccess4");
                // Only redPackList is forwarded; the parsed object's other fields are dropped.
                redpackListener.onRedPackListResult(entity.redPackList);
                Debug.Log("onRedPackListSuccess5");
            }
            else
            {
                redpackListener.onError(result);
            }
        }
        private void onGetCheckCloud(bool isSuccess, string result)
        {
            if (isSuccess)
            {
                // Parsed with JsonUtility into GuideEntity, the same type the guide reply uses.
                GuideEntity entity =JsonUtility.FromJson<GuideEntity>(result);

                dialogListener.onGetCheckCloudListResult(entity);
            }
            else
            {
                dialogListener.onError(result);
            }
        }
     
    }
}
