// Stand-in for MicrosoftAjax.js's client history, which Mono's lacks: the state is kept in the URL's hash.
(function (app) {
    var handlers = [], hash = location.hash;
    function state() { return Object.fromEntries(new URLSearchParams(location.hash.substr(1))); }
    app.addHistoryPoint = function (add, title) {
        location.hash = hash = '#' + new URLSearchParams(Object.assign(state(), add));
        document.title = title;
    };
    app.add_navigate = function (handler) { handlers.push(handler); };
    window.addEventListener('hashchange', function () {
        if (location.hash == hash) return;
        hash = location.hash;
        handlers.forEach(function (handler) { handler(app, { get_state: state }); });
    });
})(Sys.Application);
