/*
 * Lists the token kinds a lexer can report, including end markers and errors.
 */
using System;

namespace JsEditor
{
    public enum TokenLex
    {
        EOF, EOL, Error, Comment, CommentMult, KeyWord, String, Number
    }
}
