CREATE TABLE IF NOT EXISTS ex_history (
    user_id integer,
    group_id integer,
    executed_at timestamp,
    symbol text,
    side text,
    quantity integer,
    price numeric
);
