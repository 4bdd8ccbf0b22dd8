// The phone's part, on the stand-in of the phone: creates the app, launches it at its start page
// and hands standard input and output to the phone's shell.
using System;

var phone = new WindowsPhone.Phone();
phone.Launch(new PocketTranslator.App(), "/View/MainPage.xaml");
phone.Shell(Console.In, Console.Out);
