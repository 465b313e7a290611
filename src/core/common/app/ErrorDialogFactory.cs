using System;

namespace core.common.app
{
    /// <summary>
    /// Shared error dialog holder. getInstance returns null until setInstance is called. The base
    /// getDialog does nothing, so a subclass must override it.
    /// </summary>
    public class ErrorDialogFactory
	{
        #region Fields

        private  static ErrorDialogFactory _instance = null;

        #endregion


        #region Constructors

        #endregion


        #region Properties

        #endregion


        #region Methods

        ///<summary>
        ///Вызов экрана с ошибкой.
        ///</summary>
        ///<param name="errorId">Код ошибки.</param>
        ///<param name="errorCode">Необязательный код ошибки, для вывода.</param>
        ///<param name="onClose">проиходит на закрытии диалога</param>
        public virtual void getDialog(int errorId, int errorCode=-1, Action onClose = null)
        {
        }
        #endregion

        #region Event handlers

        #endregion

        public static ErrorDialogFactory getInstance()
        {
            return _instance;
        }

        public static void setInstance(ErrorDialogFactory value)
        {
            _instance = value;
        }
    }
}
