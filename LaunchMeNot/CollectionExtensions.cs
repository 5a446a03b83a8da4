using System;
using System.Windows.Markup;
using System.Collections;

namespace LaunchMeNot
{
    /// <summary>IL-ASM to define a Collection&lt;TypeArgument&gt;</summary>
    public abstract class CollectionOfTExtensionBase<CollectionType> : MarkupExtension
        where CollectionType : class //IList or IEnumerable
    {
        /// <summary>When steal is set, the IL sets TypeArgument using non-static property</summary>
        /// <param name="typeArgument">generic typearg T in collection type</param>
        public CollectionOfTExtensionBase(Type typeArgument) { _typeArgument = typeArgument; }
        /// <summary>Needed by IL-asm to satisfy compile &lt;ContentProperty will override this in some cases</summary>
        public CollectionOfTExtensionBase() : this(typeof(object)) { }

        /// <summary>proper type of collection, depends on mode of operation</summary>
        protected CollectionType _items;
        /// <summary>Defines T the creator of the Collection -- defaults to object</summary>
        private Type _typeArgument;

        /// <summary>Returns collection Type: expects typeof(Collection&lt;T&gt;)</summary>
        /// <param name="typeArgument">Requires generic type argument T</param>
        /// <returns>Python version: return typeof(CollectionType).MakeGenericType(new System.Type[]{typeArgument})</returns>
        protected abstract Type GetCollectionType(Type typeArgument);

        /// <summary>Collection instance</summary>
        public CollectionType Items {
            get {
                // Creation is lazy, so TypeArgument set by XAML after construction is still
                // honoured before the first item is added.
                if (_items == null) {
                    Type collectionType = GetCollectionType(_typeArgument);
                    // The "as" cast yields null if the generic type does not implement
                    // CollectionType, and the next call would then try to create it again.
                    _items = Activator.CreateInstance(collectionType) as CollectionType;
                }
                return _items;
            }
        }

        /// <summary>
        /// Expects T to be a legitimate .NET type:
        /// Attempting to define generic by creating CollectionBinder&lt;&gt; then 
        /// using .MakeGenericType causes multiple obscure errors.
        /// </summary>
        public Type TypeArgument {
            get { return _typeArgument; }
            set {
                _typeArgument = value;
                // Changing T after items exist rebuilds the collection for the new T and re-adds
                // the old items; each item must fit the new T or Add throws.
                if (_items != null) {
                    object oldItems = _items;
                    // The field is cleared first so the Items getter in CopyItems creates a fresh
                    // collection of the new type.
                    _items = null;
                    CopyItems(oldItems);
                }
            }
        }

        /// <summary>
        /// Subclasses usually need to override this: ICollection does not define IList.Add
        /// so we need to check oldItems based on what type can be cast to IList.
        /// </summary>
        protected virtual void CopyItems(object oldItems) {
            IList source = oldItems as IList;
            IList target = Items as IList;
            // Assumes both old and new collections are IList; the copy keeps the original order.
            for (int i = 0; i < source.Count; i++) {
                target.Add(source[i]);
            }
        }
        /// <summary>Create a mutable collection instance</summary>
        /// <param name="serviceProvider">not used</param>
        /// <returns>ObservableCollection, CollectionViewSource, CollectionBinder, etc...</returns>
        public override object ProvideValue(IServiceProvider serviceProvider) {
            // Returns the field, not Items, so with no content and no TypeArgument change the
            // result is null rather than an empty collection.
            return _items;
        }
    }

    /// <summary>Minimal CollectionOfTExtension: provides an existing collectionview</summary>
    [ContentProperty("Items")]
    public class CollectionOfTExtension : CollectionOfTExtensionBase<IList>
    {
        /// <summary>define T for the OCRUD type arg, dump content into list</summary>
        /// <param name="typeArgument">T type</param>
        /// <returns>typeof(CollectionBinder&lt;T&gt;)</returns>
        protected override Type GetCollectionType(Type typeArgument) {
            // Example: typeof(string) gives CollectionBinder<string>.
            return typeof(Galrador.WPF.CollectionBinder<>).MakeGenericType(new Type[] { typeArgument });
        }
    }
}
