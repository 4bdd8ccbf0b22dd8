/*
 * Contract for translating text asynchronously, with the result delivered through a callback.
 */
using System;

namespace TranslatorPro.Translator
{
    public interface ITranslateService
    {
        void TranslateAsync(String from, String to, string text, System.EventHandler<TranslationCompletedEventArgs> callback);
    }
}
