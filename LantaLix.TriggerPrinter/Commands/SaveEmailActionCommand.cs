/*
 * Saves an e-mail action from five strings that the view binds onto this command: Content,
 * Subject, ToAddress, CC and FromAddress. Execute writes them onto the current action's view model
 * and then hands over to the inherited save. The values are read when the command runs, so the
 * save gets whatever the bindings hold at that moment.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System;
  using System.Windows;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Save an e-mail action.
  /// </summary>
  public class SaveEmailActionCommand : SaveActionCommand {

    /// <summary>
    /// Each field is a dependency property with a null default, so XAML can bind it, and a field
    /// left unbound is copied onto the action as null.
    /// </summary>
    public static readonly DependencyProperty ContentProperty =
        DependencyProperty.Register("Content", typeof(string), typeof(SaveEmailActionCommand), new PropertyMetadata(null));
    public static readonly DependencyProperty SubjectProperty =
        DependencyProperty.Register("Subject", typeof(string), typeof(SaveEmailActionCommand), new PropertyMetadata(null));
    public static readonly DependencyProperty ToAddressProperty =
        DependencyProperty.Register("ToAddress", typeof(string), typeof(SaveEmailActionCommand), new PropertyMetadata(null));
    public static readonly DependencyProperty CCProperty =
        DependencyProperty.Register("CC", typeof(string), typeof(SaveEmailActionCommand), new PropertyMetadata(null));
    public static readonly DependencyProperty FromAddressProperty =
        DependencyProperty.Register("FromAddress", typeof(string), typeof(SaveEmailActionCommand), new PropertyMetadata(null));

    /// <summary>
    /// Copies the bound fields onto the view model before base.Execute saves it. The cast assumes
    /// an e-mail action.
    /// </summary>
    public override void Execute(object parameter) {
      // A non-null Action of another type throws InvalidCastException here, and a null Action
      // throws NullReferenceException on the next line, before any field is written.
      var action = (EmailActionVM)Action;
      action.Content = this.Content;
      action.Subject = this.Subject;
      action.ToAddress = this.ToAddress;
      action.CC = this.CC;
      action.FromAddress = this.FromAddress;
      
      base.Execute(parameter);
    }

    /// <summary>
    /// Bindings set these values through the registered properties, not through these wrappers, so
    /// extra logic added to a setter would not run on binding updates.
    /// </summary>
    public string Content {
      get { return (string)this.GetValue(ContentProperty); }
      set { this.SetValue(ContentProperty, value); }
    }

    public string Subject {
      get { return (string)this.GetValue(SubjectProperty); }
      set { this.SetValue(SubjectProperty, value); }
    }

    public string ToAddress {
      get { return (string)this.GetValue(ToAddressProperty); }
      set { this.SetValue(ToAddressProperty, value); }
    }
    public string CC {
      get { return (string)this.GetValue(CCProperty); }
      set { this.SetValue(CCProperty, value); }
    }
    public string FromAddress {
      get { return (string)this.GetValue(FromAddressProperty); }
      set { this.SetValue(FromAddressProperty, value); }
    }
  }
}
