/*
 * Static wrappers that show a modal message dialog and hand back the user's answer. Each method
 * creates its own frmMessage and configures it with the like-named frmMessage call for the message
 * kind, title, buttons or icon. It then blocks in ShowDialog until the dialog closes, disposes the
 * form and returns its _result field. No dialog instance is shared between calls, so each call
 * starts from a fresh form.
 */
using MyOPAC.Forms;
namespace MyOPAC
{
    public class ValriviaMessage
    {
        /// <summary>
        /// The forms use this to report caught exception messages, and the caller waits until the
        /// user closes the dialog.
        /// </summary>
        public static MsgResult ShowError(string error)
        {
            frmMessage _msg = new frmMessage();
            _msg.ShowError(error);          
            _msg.ShowDialog();
            _msg.Dispose();
            // _result is a field of the managed object, so it can still be read after Dispose has
            // released the window.
            return _msg._result;
        }
        public static MsgResult ShowMyError(string error)
        {
            frmMessage _msg = new frmMessage();
            _msg.ShowMyError(error);
            _msg.ShowDialog();
            _msg.Dispose();
            return _msg._result;
        }
        public static MsgResult ShowSuccess(string action)
        {
            frmMessage _msg = new frmMessage();
            _msg.ShowSuccess(action);
            _msg.ShowDialog();
            _msg.Dispose();
            return _msg._result;
        }
        public static MsgResult ShowQuestion(string Message)
        {
            frmMessage _msg = new frmMessage();
            _msg.ShowQuestion(Message);
            _msg.ShowDialog();
            _msg.Dispose();
            return _msg._result;
        }
        public static MsgResult ShowQuestionNo(string Message)
        {
            frmMessage _msg = new frmMessage();
            _msg.ShowQuestionNo(Message);
            _msg.ShowDialog();
            _msg.Dispose();
            return _msg._result;
        }

        public static MsgResult ShowWarning(string Message)
        { 
            frmMessage _msg = new frmMessage();
            _msg.ShowWarning(Message);
            _msg.ShowDialog();
            _msg.Dispose();
            return _msg._result;
        
        }

        /// <summary>
        /// This overload takes buttons and an icon but no title; the later Show overloads take the
        /// message alone, or a title with buttons and an icon.
        /// </summary>
        public static MsgResult Show(string Message, ListButton ListButtons, ICon Icons)
        {
            frmMessage _msg = new frmMessage();
            _msg.Show(Message, ListButtons, Icons);
            _msg.ShowDialog();
            _msg.Dispose();
            return _msg._result;
        }
        
        public static MsgResult Show(string Message)
        {
            frmMessage _msg = new frmMessage();
            _msg.Show(Message);
            _msg.ShowDialog();
            _msg.Dispose();
            return  _msg._result;
        }
        public static MsgResult Show(string Message,string Title)
        {
            frmMessage _msg = new frmMessage();
            _msg.Show(Message, Title);
            _msg.ShowDialog();
            _msg.Dispose();
            return _msg._result;
        }

        public static MsgResult Show(string Message, string Title, ListButton ListButtons)
        {
            frmMessage _msg = new frmMessage();
            _msg.Show(Message, Title, ListButtons);
            _msg.ShowDialog();
            _msg.Dispose();
            return _msg._result;
        }

        public static MsgResult Show(string Message, string Title, ListButton ListButtons, ICon Icons)
        { 
            frmMessage _msg = new frmMessage();
            _msg.Show(Message, Title, ListButtons, Icons);
            _msg.ShowDialog();
            _msg.Dispose();
            return _msg._result;
        }
    }
}
