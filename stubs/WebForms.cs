// Stand-in for the ASP.NET 4.5 members that Mono's System.Web lacks: model binding on data
// controls (SelectMethod, InsertMethod, [QueryString]), Page.ModelState, Page.TryUpdateModel and
// HttpContext.AddOnRequestCompleted. Only what the site's pages and code-behind call.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.ModelBinding;
using System.Web.UI;

namespace System.Web.ModelBinding
{
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class QueryStringAttribute : Attribute
    {
    }
}

namespace System.Web
{
    public static class RequestCompletedExtensions
    {
        public static void AddOnRequestCompleted(this HttpContext context, Action<HttpContext> callback)
        {
            context.Items[Stubs.RequestCompletedModule.Key] = (Action<HttpContext>)context.Items[Stubs.RequestCompletedModule.Key] + callback;
        }
    }
}

namespace Stubs
{
    /// <summary>
    /// Runs the AddOnRequestCompleted callbacks once, when the request ends (registered in Web.config).
    /// </summary>
    public class RequestCompletedModule : IHttpModule
    {
        internal const string Key = "Stubs.RequestCompleted";

        public void Init(HttpApplication application)
        {
            application.EndRequest += (sender, e) =>
            {
                var callbacks = (Action<HttpContext>)application.Context.Items[Key];
                application.Context.Items.Remove(Key);
                callbacks?.Invoke(application.Context);
            };
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Page.ModelState: each model error of the current request becomes a failed validator of the
    /// page, so the page's ValidationSummary shows it.
    /// </summary>
    public static class ModelStateStandIn
    {
        class ModelError : IValidator
        {
            public string ErrorMessage { get; set; }
            public bool IsValid { get; set; }
            public void Validate() { }
        }

        static Page Page => (Page)HttpContext.Current.Handler;

        public static bool IsValid => !Page.Validators.OfType<ModelError>().Any();

        public static void AddModelError(string key, string errorMessage)
        {
            Page.Validators.Add(new ModelError { ErrorMessage = errorMessage });
        }
    }

    public static class ModelBinding
    {
        /// <summary>
        /// Page.TryUpdateModel: copies the inserting form's Bind(...) values into the model; an
        /// empty box gives null.
        /// </summary>
        public static bool TryUpdateModel<T>(T model)
        {
            foreach (DictionaryEntry value in (IOrderedDictionary)HttpContext.Current.Items[typeof(ModelBinding)])
            {
                typeof(T).GetProperty((string)value.Key).SetValue(model, value.Value as string == "" ? null : value.Value);
            }
            return true;
        }

        /// <summary>
        /// When the page is first shown, binds the control to what the page's select method returns,
        /// its [QueryString] parameters read from the query string.
        /// </summary>
        internal static void Select(Control control, string selectMethod, Action<IEnumerable> dataBind)
        {
            if (control.Page.IsPostBack || selectMethod == null)
            {
                return;
            }
            MethodInfo method = control.Page.GetType().GetMethod(selectMethod);
            object[] arguments = method.GetParameters()
                .Select(p => p.IsDefined(typeof(QueryStringAttribute))
                    ? Convert.ChangeType(control.Page.Request.QueryString[p.Name], p.ParameterType)
                    : throw new NotSupportedException(p.Name))
                .ToArray();
            object result = method.Invoke(control.Page, arguments);
            dataBind(result as IEnumerable ?? new[] { result });
        }
    }

    public class ListView : System.Web.UI.WebControls.ListView
    {
        public string SelectMethod { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ModelBinding.Select(this, SelectMethod, data => { DataSource = data; DataBind(); });
        }
    }

    public class Repeater : System.Web.UI.WebControls.Repeater
    {
        public string SelectMethod { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ModelBinding.Select(this, SelectMethod, data => { DataSource = data; DataBind(); });
        }
    }

    public class FormView : System.Web.UI.WebControls.FormView
    {
        public string SelectMethod { get; set; }
        public string InsertMethod { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ModelBinding.Select(this, SelectMethod, data => { DataSource = data; DataBind(); });
        }

        /// <summary>
        /// The Insert command runs the page's insert method when the page is valid.
        /// </summary>
        protected override bool OnBubbleEvent(object source, EventArgs e)
        {
            if (!(e is System.Web.UI.WebControls.CommandEventArgs command && command.CommandName == "Insert"))
            {
                return base.OnBubbleEvent(source, e);
            }
            if (Page.IsValid)
            {
                var values = new OrderedDictionary();
                ExtractRowValues(values, false);
                Context.Items[typeof(ModelBinding)] = values;
                ((Action)Delegate.CreateDelegate(typeof(Action), Page, InsertMethod))();
            }
            return true;
        }
    }
}
