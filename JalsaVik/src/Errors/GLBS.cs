/*
 * Defines an exception hierarchy with GException at the root and GLBSException beneath it. Two
 * further subclasses put the bad location text or date text inside square brackets in their
 * messages. The parameterless constructors supply fixed default messages.
 */
using System;
namespace JalsaVik.Errors
{
    public class GException : Exception
    {
        public GException()
            : base("Tordavex异常")
        {
        }
        public GException(string msg) : base(msg) { }
    }
    public class GLBSException : GException
    {
        public GLBSException()
            : base("LBS系统异常")
        {
        }
        public GLBSException(string msg) : base(msg) { }
    }
}

namespace JalsaVik.Errors.LBS
{
    public class GLBSStringToLocation : GLBSException
    {
        public GLBSStringToLocation( string msg)
          : base(string.Format("LBS位置String转换异常，位置内容:[{0}]", msg))
        {
        }
    }
    public class GLBSDateException : GLBSException
    {
        public GLBSDateException( string datetime)
          : base(string.Format("LBS日期转换异常，日期内容:[{0}]", datetime))
        {
        }
    }
}
