using System.ComponentModel.Design;

namespace BraraRio.CtrlLib
{
}
